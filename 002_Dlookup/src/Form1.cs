/*
 * Turns a delimited product text file into a local SQL Server Compact database (towary.sdf) and
 * then sends that file, or the raw text file when TextFile is set, to one client over TCP port
 * 8080. RozpocznijTransmisje drives the run: it takes the path from Program.PlikTekstowyBaza or a
 * file dialog, converts it with Txt2SDF_ver2, then calls one of the two transmission methods, and
 * closes the form afterwards. Column positions, the separator and price options come from
 * Program.Profil. During a transfer, listenerThread shares the tcpListener field and stops it
 * after about 17 seconds, so a blocked accept fails when no client arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Data.SqlServerCe;
using System.Text;
using Dlookup.Model;
using Zalvolia.Model;
using System.Globalization;

namespace Dlookup
{
	public class Form1 : Form
	{
		/// <summary>
		/// Separator line added to the conversion message list after each import summary.
		/// </summary>
		private const string BREAKLINE = "--------------------------------------------------";

		#region Networking Related Functions

		//Default Tablica dokumenty
		private string DefaultDokumenty = @"create table dokumenty (id_dokumentu int not null , nr_dokumentu nvarchar (30) not null, typ_dokumentu nvarchar (20), nazwa_kontrahenta nvarchar (80), data_utworzenia datetime, nr_dok_auto int,constraint PK__dokumenty primary key(id_dokumentu),UNIQUE (nr_dokumentu))";
		//Default tablica towary
		private string DefaultTowary = @"create table towary (barcode nvarchar (30) not null, nazwa nvarchar (60), stan money, cena_podst money, symbol nvarchar (30),promocja_do nvarchar (30),constraint PK__towary primary key(barcode),UNIQUE (barcode))";
		//Default tablica pozycji
		private string DefaultPozycje = @"create table pozycje (id_pozycje int not null IDENTITY(1,1), id_dokumentu int, barcode nvarchar (30), nazwa nvarchar (60), cena money , ilosc money, aktywne bit,ilosc_wzor money,pole01 nvarchar(30),pole02 nvarchar(30),constraint PK__pozycje primary key(id_pozycje),UNIQUE (id_pozycje))";

		/// <summary>
		/// Collects exception messages from Txt2SDF_ver2; the caller clears it at the start of a
		/// run and shows it in the failure message box.
		/// </summary>
		private string error_code = "";

		/// <summary>
		/// When true, RozpocznijTransmisje skips the database conversion and sends
		/// Program.PlikTekstowyBaza byte for byte through TransmisjaDoTerminalaTXT.
		/// </summary>
		public bool TextFile = false;

		/// <summary>
		/// Wraps RozpocznijTransmisje so the whole run can be invoked through the
		/// DelegacjaTransmisji delegate type.
		/// </summary>
		private DelegacjaTransmisji DelegatTransmisji;

		public Form1()
		{
			InitializeComponent();
			// Appends the assembly's product version to the window title.
			this.Text += " - " + this.ProductVersion;
			this.DelegatTransmisji = new DelegacjaTransmisji(this.RozpocznijTransmisje);

		}

		/// <summary>
		/// Returns the local host's IPv4 address as text for the status label; DNS errors propagate
		/// to the caller.
		/// </summary>
		public string IpAdress()
		{
			System.Net.IPHostEntry h;
			// Stays "?" when the host has no IPv4 address, for example when only IPv6 addresses
			// are listed.
			String IP = "?";
			//Get the Host Name.
			h = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
			//Iterate the Address List.
			foreach (System.Net.IPAddress ip in h.AddressList)
			{
				if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
				{
					//Result the IP Address
					IP = ip.ToString();
				}
			}
			return IP;
		}

		#endregion

		private void Form1_Load(object sender, EventArgs e)
		{
			// Progress controls and the transfer panel start hidden and appear only while
			// converting or sending.
			label_postep.Text = "";
			this.progressBar1.Value = 0;
			this.progressBar1.Visible = this.label_postep.Visible = false;
			this.panel1.Visible = false;
			// A failed host lookup is ignored and leaves the IP label empty instead of stopping
			// the form from loading.
			try
			{
				labelIP.Text = "IP: " + IpAdress();
			}
			catch
			{ }
		}

		public void RozpocznijTransmisje()
		{
			// Lets pending paint messages run so the form is drawn before the blocking work starts
			// on the UI thread.
			Application.DoEvents();
			error_code = "";
			if (!TextFile)
			{
				// The file dialog opens only when no path was set in advance; an empty return
				// means the user cancelled or the chosen file is missing or empty.
				if (Program.PlikTekstowyBaza == "")
				{
					Program.PlikTekstowyBaza = NazwaPlikuWskazana();
				}
			}

			if (!TextFile)
				if (Program.PlikTekstowyBaza=="")
				{
					System.Windows.Forms.MessageBox.Show("Nie można znaleźć pliku z bazą towarową");
					Close();
					return;
				}

			// Checked again because a preset path may point to a file that no longer exists.
			if (!TextFile)
				if (!System.IO.File.Exists(Program.PlikTekstowyBaza))
				{
					System.Windows.Forms.MessageBox.Show("Nie można znaleźć pliku z bazą towarową");
					Close();
					return;
				}

			if (!TextFile)
				try
				{
					// A false result means no database could be opened or no row was inserted;
					// error_code then holds any collected messages.
					if (!Txt2SDF_ver2(Program.PlikTekstowyBaza))
					{
						System.Windows.Forms.MessageBox.Show("Konwersja pliku z bazą towarową nie powiodła się\n"+error_code);
						Close();
						return;
					}
				}
				catch (Exception err)
				{
					System.Windows.Forms.MessageBox.Show("Konwersja pliku z bazą towarową nie powiodła się.\n"+err.Message);
					Close();
					return;
				}
			if (!TextFile)
				TransmisjaDoTerminala();
			else
				TransmisjaDoTerminalaTXT();
			// Hides the transfer panel, waits one second so the final status stays readable, then
			// closes the form whether or not the transfer succeeded.
			panel1.Visible = false;
			System.Threading.Thread.Sleep(1000);
			Close();
		}

		/// <summary>
		/// Asks the user for the product file and returns its path, or an empty string when the
		/// dialog is cancelled, the file is missing or its length is zero.
		/// </summary>
		private string NazwaPlikuWskazana()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			string opcja = "";
			string s_plik = "";

			openFileDialog.FileName = "";
			openFileDialog.Filter = "Plik tekstowy (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";

			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return opcja;
			}

			s_plik = openFileDialog.FileName;

			if (!System.IO.File.Exists(s_plik))
			{
				return opcja;
			}

			if (s_plik == "")
			{
				return opcja;
			}

			System.IO.FileInfo fi = new System.IO.FileInfo(s_plik);

			if (fi.Length == 0)
				return opcja;

			return s_plik;
		}

		/// <summary>
		/// Imports the text file into a freshly created towary table, one row per non-blank
		/// barcode, updating an existing barcode or inserting a new one; returns false only when
		/// the database connection cannot be opened.
		/// </summary>
		private bool Txt2SDF(string nazwa_pliku)
		{
			string line = "";
			int line_number = 0;
			// First pass only counts lines so the progress bar maximum matches the second pass.
			System.IO.StreamReader stream_reader = new System.IO.StreamReader(nazwa_pliku);
			while ((line = stream_reader.ReadLine()) != null)
			{
				line_number++;
			}
			stream_reader.Close();
			progressBar1.Minimum = 0;
			progressBar1.Maximum = line_number;
			this.progressBar1.Visible = this.label_postep.Visible = true;

			int ile_lini = line_number;

			int _add = 0, _update = 0;

			line_number = 0;

			// The second pass decodes the file as Windows code page 1250.
			Encoding encoding = Encoding.GetEncoding(1250);
			StreamReader stream = new System.IO.StreamReader(nazwa_pliku, encoding);


			Article product = new Article();


			Procedury procedury = new Procedury();
			string[] big_tab = new string[30];
			string[] tester = new string[30];

			int i;
			for (i = 0; i < 29; i++)
				tester[i] = "";

			// Delete database
			
			string sciezka = Application.StartupPath + "\\towary.sdf";
			// Deleting any existing towary.sdf makes every import start from an empty database.
			if (System.IO.File.Exists(sciezka))
				System.IO.File.Delete(sciezka);
			
			//Create database
			SqlCeConnection cn = new SqlCeConnection();
			cn.ConnectionString = "Data Source=" + Application.StartupPath + "\\towary.sdf";

			// Failures here (creating the file or the table) are swallowed; the code then tries
			// once more to open the connection and gives up only if it is still closed.
			try
			{
				SqlCeEngine en = new SqlCeEngine(cn.ConnectionString);
				en.CreateDatabase();

				SqlCeCommand cmd = new SqlCeCommand("", cn);
				cmd.CommandText = DefaultTowary;
				cn.Open();
				cmd.ExecuteNonQuery();

			}
			catch (System.Exception)
			{
			}

			if (cn.State == ConnectionState.Closed)
			{
				try
				{
					cn.Open();
				}
				catch (System.Exception)
				{
				}
			}

			
			if (cn.State == ConnectionState.Closed )
				return false;

			SqlCeCommand updateCmd = new SqlCeCommand("", cn);
			SqlCeCommand insertCmd = new SqlCeCommand("", cn);

			SqlCeCommand clearcmd = new SqlCeCommand("Delete FROM towary", cn);

			clearcmd.ExecuteNonQuery();

			while ((line = stream.ReadLine()) != null)
			{
				big_tab = procedury.ExplodeText2(line, Program.Profil.separator_in, tester);

				if (Program.Profil.pBarcode != -1)
					product.Barcode = big_tab[Program.Profil.pBarcode];
				else
					product.Barcode = "";

				if (Program.Profil.pNazwa != -1)
					product.Name = big_tab[Program.Profil.pNazwa];
				else
					product.Name = "";

				if (Program.Profil.pSymbol != -1)
					product.Symbol = big_tab[Program.Profil.pSymbol];
				else
					product.Symbol = "";

				// The same Article instance is reused for every line, so the numbers are reset to
				// stop a failed parse from keeping the previous line's value.
				product.Quantity = product.Price = 0;

				if (Program.Profil.pCena != -1)
					try
					{
						// First tries the text with dots turned into commas under the current
						// culture, then with commas turned into dots; if both fail the value stays
						// 0.
						product.Price = decimal.Parse(big_tab[Program.Profil.pCena].Replace(".", ","));
					}
					catch { try { product.Price = decimal.Parse(big_tab[Program.Profil.pCena].Replace(",", ".")); } catch { } }

				if (Program.Profil.pStan != -1)
					try
					{
						product.Quantity = decimal.Parse(big_tab[Program.Profil.pStan].Replace(".", ","));
					}
					catch { try { product.Quantity = decimal.Parse(big_tab[Program.Profil.pStan].Replace(",", ".")); } catch { } }

				if (Program.Profil.pPromocjaDo != -1)
					product.ToWhenPromotion = big_tab[Program.Profil.pPromocjaDo];
				else
					product.ToWhenPromotion = string.Empty;
				
				// For this schema with the fixed column layout, a price that prints without a
				// decimal separator is treated as cents: a parsed 1250 becomes 12.50.
				if (Program.Parameters.Schemat.Contains("Inwentaryzator") && (Program.Profil.pNazwa == 0) && (Program.Profil.pBarcode == 1) && (Program.Profil.pCena == 2) && (Program.Profil.pStan == 3))
				{
					if (!product.Price.ToString().Contains(",") && !product.Price.ToString().Contains("."))
						product.Price = product.Price / 100;
				}

				{
					// Counts every data line, including those skipped for a blank barcode, so the
					// progress position keeps pace with the first pass.
					++line_number;

					// TrimEnd with an empty array trims white space, so a barcode of only spaces
					// is skipped.
					if (!product.Barcode.TrimEnd(new char[] { }).Equals(""))
					{
						updateCmd.CommandText = "UPDATE    towary SET nazwa = @nazwa, stan = @stan, cena_podst = @cena, symbol = @symbol, promocja_do = @promocja WHERE     (barcode = @barcode)";
						updateCmd.Parameters.Clear();
						updateCmd.Parameters.AddWithValue("@nazwa", product.Name.TrimEnd(new char[] { }));
						updateCmd.Parameters.AddWithValue("@stan", product.Quantity);
						updateCmd.Parameters.AddWithValue("@cena", product.Price);
						updateCmd.Parameters.AddWithValue("@symbol", product.Symbol.TrimEnd(new char[] { }));
						updateCmd.Parameters.AddWithValue("@promocja", product.ToWhenPromotion.TrimEnd(new char[] { }));
						updateCmd.Parameters.AddWithValue("@barcode", product.Barcode.TrimEnd(new char[] { }));
						insertCmd.CommandText = "INSERT INTO towary (barcode, nazwa, stan, cena_podst, symbol, promocja_do) VALUES (@barcode, @nazwa, @stan, @cena, @symbol, @promocja)";
						insertCmd.Parameters.Clear();
						insertCmd.Parameters.AddWithValue("@barcode", product.Barcode);
						insertCmd.Parameters.AddWithValue("@nazwa", product.Name);
						insertCmd.Parameters.AddWithValue("@stan", product.Quantity);
						insertCmd.Parameters.AddWithValue("@cena", product.Price);
						insertCmd.Parameters.AddWithValue("@symbol", product.Symbol);
						insertCmd.Parameters.AddWithValue("@promocja", product.ToWhenPromotion);
						try
						{
							// Upsert: the UPDATE runs first, and the INSERT runs only when no row
							// had that barcode; only inserts that report one row count toward
							// _add.
							int impacted = updateCmd.ExecuteNonQuery();

							if (impacted == 0)
							{
								int wynik = insertCmd.ExecuteNonQuery();

								if (wynik == 1)
									_add++;
							}
							else
								_update++;
						}
						catch (Exception e)
						{
                            string test = e.Message;
						}

						if (line_number % 10 == 0)
						{
							progressBar1.Value = line_number;
							progressBar1.Refresh();
							Application.DoEvents();
                            this.label_postep.Text = (int)(decimal.Divide(line_number, ile_lini) * 100) + " %";
						}
					}
				}
			}

			stream.Close();

			SqlCeEngine comp = new SqlCeEngine();
			comp.LocalConnectionString = cn.ConnectionString;
			cn.Close();
			this.progressBar1.Value = this.progressBar1.Minimum;
			this.label_postep.Text = "";
			this.progressBar1.Visible = this.label_postep.Visible = false;
		
			// Messages are inserted at the top of the list, so they appear in reverse: separator
			// first, then the status, then the count.
			AddKomunikat("Zaimportowane pozycje:" + _add.ToString());
			AddKomunikat("Zaimportowano dane.");
			AddKomunikat(BREAKLINE);
			return true;
		}

		/// <summary>
		/// Serves towary.sdf to the first client that connects on port 8080 and streams the whole
		/// file, reporting progress in the transfer list and panel.
		/// </summary>
		private void TransmisjaDoTerminala()
		{

			string strlocalhost = System.Net.Dns.GetHostName();
			IPHostEntry local_host = System.Net.Dns.GetHostByName(strlocalhost);

			string path_to_spt = System.Windows.Forms.Application.StartupPath + "\\towary.sdf";

			if (!System.IO.File.Exists(path_to_spt))
			{
				MessageBox.Show("Nie mozna znaleźć przekonwertowanego pliku z danymi", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try
			{

				// Listens on every local interface so a client on any network can connect.
				tcpListener = new TcpListener(IPAddress.Any, 8080);
				
			}
			catch
			{
			}

			if (tcpListener == null)
			{

				MessageBox.Show("Nie można uruchomić nasłuchu na porcie 8080", "Błąd", MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				return;
			}
			
			// The watchdog thread starts before the listener so its 17 second limit covers the
			// whole wait for a client.
			Thread thlistener = new Thread(new ThreadStart(listenerThread));
			thlistener.Start();
			Application.DoEvents();
			try
			{
				tcpListener.Start();
			}
			catch (Exception exception)
			{
				tcpListener.Stop();
				MessageBox.Show(exception.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			lbConnectionst1.Items.Add ("Rozpoczęty nasłuch na porcie "+8080);
			lbConnectionst1.Refresh();

			Socket socket  ;

			// Loop here until someone bites
			do
			{
				try
				{

					// Blocks the UI thread until a client connects; when the watchdog stops the
					// listener this call throws and the catch reports a timeout.
					socket = tcpListener.AcceptSocket();
				}
				catch
				{
					lbConnectionst1.Items.Add ("Przekroczony czas oczekiwania...");
					lbConnectionst1.Items.Add ("Zakończono nasłuch na porcie 8080");
					lbConnectionst1.Items.Add ("");
					lbConnectionst1.Refresh();
					thlistener.Abort();
					return;
				}
				pictureBox1.Refresh();
			}
			while (!socket.Connected);

			lbConnectionst1.Items.Add(" Klient połączony..."+socket.RemoteEndPoint.ToString());
			lbConnectionst1.Refresh();

			NetworkStream netStream = new NetworkStream(socket);

			int nbytes = 0;
			// Sends in 32 KB chunks.
			int size = 1024*32;
			byte[] buffer = new byte[size];

			lbConnectionst1.Items.Add ("Wysyłanie danych...");
			lbConnectionst1.Refresh();

			Stream readStream;

			int _i = 0;
			panel1.Visible = true;
			readStream = File.Open(path_to_spt, FileMode.Open);
			int dl_buf = (int)readStream.Length;
			do
			{
				nbytes = readStream.Read(buffer, 0, size);

				// Any bytes arriving from the client mean it is not in receive mode, so the
				// transfer stops with an incompatibility message.
				if (netStream.DataAvailable)
				{
					lbConnectionst1.Items.Add ("Niezgodny tryb transmisji z terminalem");
					break;
				}

				// On the last pass nbytes is 0, so a zero-length write happens before the loop
				// breaks.
				netStream.Write(buffer, 0, nbytes);

				_i += nbytes;

				// Percentage of the file sent, capped at 100; 65536 of 100000 bytes gives 65, and
				// the KB figure uses integer division (64).
				int wsp_proc = (int)((float)_i / (float)dl_buf * 100);

                if (wsp_proc > 100)
                    wsp_proc = 100;

				// Overwrites the last list entry, which is the "sending" line added before the
				// loop, so progress updates in place instead of adding rows.
				lbConnectionst1.Items[lbConnectionst1.Items.Count-1] = "Wysyłanie danych..." + _i / 1024 + " KB [" + wsp_proc + " %]";
				lbConnectionst1.Refresh();

				label_transfer.Text = "Wysyłanie danych..." + _i / 1024 + " KB [" + wsp_proc + " %]";
				panel1.Refresh();

				if (nbytes == 0)
					break;
				
				panel1.Refresh();
				this.Refresh();
				Application.DoEvents();
			}
			while (true);
			
			// Network stream, file and socket are closed before the listener stops, which ends
			// listening on port 8080 for this run.
			netStream.Close();			
			readStream.Close();
			socket.Close();

			tcpListener.Stop();
			lbConnectionst1.Items.Add ("Zakończono wysyłanie danych");
			lbConnectionst1.Refresh();

			lbConnectionst1.Items.Add ("Zakończono nasłuch na porcie 8080");
			lbConnectionst1.Items.Add ("");
			lbConnectionst1.Refresh();
		}

		/// <summary>
		/// Same listen, accept and stream sequence as TransmisjaDoTerminala, but the source is the
		/// original text file named by Program.PlikTekstowyBaza instead of the converted database.
		/// </summary>
		private void TransmisjaDoTerminalaTXT()
		{

			string strlocalhost = System.Net.Dns.GetHostName();
			IPHostEntry local_host = System.Net.Dns.GetHostByName(strlocalhost);

			string path_to_spt = Program.PlikTekstowyBaza;
				

			if (!System.IO.File.Exists(path_to_spt))
			{
				MessageBox.Show("Nie mozna znaleźć pliku z danymi", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try
			{

				tcpListener = new TcpListener(IPAddress.Any, 8080);
				
			}
			catch
			{
			}

			if (tcpListener == null)
			{

				MessageBox.Show("Nie można uruchomić nasłuchu na porcie 8080", "Błąd", MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				return;
			}


			Thread thlistener = new Thread(new ThreadStart(listenerThread));
			thlistener.Start();
			Application.DoEvents();
			try
			{
				tcpListener.Start();
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			lbConnectionst1.Items.Add ("Rozpoczęty nasłuch na porcie "+8080);
			lbConnectionst1.Refresh();

			Socket socket  ;

			// Loop here until someone bites
			do
			{
				try
				{

					socket = tcpListener.AcceptSocket();
				}
				catch
				{
					lbConnectionst1.Items.Add ("Przekroczony czas oczekiwania...");
					lbConnectionst1.Items.Add ("Zakończono nasłuch na porcie 8080");
					lbConnectionst1.Items.Add ("");
					lbConnectionst1.Refresh();
					thlistener.Abort();
					return;
				}
				pictureBox1.Refresh();
			}
			while (!socket.Connected);

			lbConnectionst1.Items.Add(" Klient połączony..."+socket.RemoteEndPoint.ToString());
			lbConnectionst1.Refresh();

			NetworkStream netStream = new NetworkStream(socket);

			int nbytes = 0;
			int size = 1024*32;
			byte[] buffer = new byte[size];

			lbConnectionst1.Items.Add ("Wysyłanie danych...");
			lbConnectionst1.Refresh();

			Stream readStream;

			int _i = 0;
			panel1.Visible = true;
			readStream = File.Open(path_to_spt, FileMode.Open);
			int dl_buf = (int)readStream.Length;
			do
			{
				nbytes = readStream.Read(buffer, 0, size);

				if (netStream.DataAvailable)
				{
					lbConnectionst1.Items.Add ("Niezgodny tryb transmisji z terminalem");
					break;
				}

				netStream.Write(buffer, 0, nbytes);

				_i += nbytes;

				int wsp_proc = (int)((float)_i / (float)dl_buf * 100);
				if (wsp_proc > 100)
				   wsp_proc = 100;

				lbConnectionst1.Items[lbConnectionst1.Items.Count-1] = "Wysyłanie danych..." + _i / 1024 + " KB [" + wsp_proc + " %]";
				lbConnectionst1.Refresh();

				label_transfer.Text = "Wysyłanie danych..." + _i / 1024 + " KB [" + wsp_proc + " %]";
				panel1.Refresh();

				if (nbytes == 0)
					break;
				
				panel1.Refresh();
				this.Refresh();
				Application.DoEvents();
			}
			while (true);
			
			netStream.Close();			
			readStream.Close();
			socket.Close();

			tcpListener.Stop();
			lbConnectionst1.Items.Add ("Zakończono wysyłanie danych");
			lbConnectionst1.Refresh();
			

			lbConnectionst1.Items.Add ("Zakończono nasłuch na porcie 8080");
			lbConnectionst1.Items.Add ("");
			lbConnectionst1.Refresh();
		}

		/// <summary>
		/// Created anew for each transfer and shared with listenerThread, which stops it on
		/// timeout.
		/// </summary>
		private System.Net.Sockets.TcpListener tcpListener;

		/// <summary>
		/// Watchdog for a transfer: it spins until about 17 seconds have passed since it started,
		/// then stops tcpListener and ends; pending is never cleared, so the timeout is the only
		/// way out.
		/// </summary>
		public void listenerThread()
		{
			long start, now;
			bool pending=true;

			start = System.DateTime.Now.Ticks;

			while (pending)
			{
				now = System.DateTime.Now.Ticks;
				// DateTime ticks are 100 ns, so 170,000,000 ticks is 17 seconds.
				if ((now - start) > 170000000) //17 sekund
				{
					tcpListener.Stop();
					return;
				}
			}
		}

		/// <summary>
		/// Inserts at index 0 so the newest message is always at the top of the conversion list.
		/// </summary>
		private void AddKomunikat(string komunikat)
		{
			this.listBox_komunikat.Items.Insert(0, komunikat);
		}

		/// <summary>
		/// Repaints the whole form when the transfer panel appears or hides, because the UI thread
		/// stays busy and would not repaint on its own.
		/// </summary>
		private void panel1_VisibleChanged(object sender, EventArgs e)
		{
			this.Refresh();
		}

		/// <summary>
		/// Active converter: recreates towary.sdf, then inserts each line through an updatable
		/// table-direct result set, records errors in error_code, and returns false when the
		/// database cannot be opened or no row was inserted.
		/// </summary>
		private bool Txt2SDF_ver2(string nazwa_pliku)
		{
			string line = "";
            error_code = "";
			int line_number = 0;
			System.IO.StreamReader stream_reader = new System.IO.StreamReader(nazwa_pliku);
			while ((line = stream_reader.ReadLine()) != null)
			{
				line_number++;
			}
			stream_reader.Close();
			progressBar1.Minimum = 0;
			progressBar1.Maximum = line_number;
			this.progressBar1.Visible = this.label_postep.Visible = true;

			int ile_lini = line_number;

			int _add = 0, _i = 0;

			line_number = 0;

			Encoding encoding = Encoding.GetEncoding(1250);
			StreamReader stream = new System.IO.StreamReader(nazwa_pliku, encoding);


			Article product = new Article();


			Procedury procedury = new Procedury();
			// Holds up to 101 fields per line; tester is passed to ExplodeText2 with every slot
			// set to an empty string.
			string[] big_tab = new string[101];
			string[] tester = new string[101];

			int i;
			for (i = 0; i < 101; i++)
				tester[i] = "";

			// Delete database
			
			string sciezka = Application.StartupPath + "\\towary.sdf";
			if (System.IO.File.Exists(sciezka))
				System.IO.File.Delete(sciezka);
			
			//Create database
			SqlCeConnection cn = new SqlCeConnection();
			cn.ConnectionString = "Data Source=" + Application.StartupPath + "\\towary.sdf";

			try
			{
				SqlCeEngine en = new SqlCeEngine(cn.ConnectionString);
				en.CreateDatabase();

				SqlCeCommand cmd = new SqlCeCommand("", cn);
				cmd.CommandText = this.DefaultTowary;
				cn.Open();
				cmd.ExecuteNonQuery();
				

			}
			catch (System.Exception ex)
			{
				// Creation errors are kept and the code still tries to open the connection, so an
				// existing file or table does not stop the import.
				error_code+=ex.Message+"\n";
			}

			if (cn.State == ConnectionState.Closed)
			{
				try
				{
					cn.Open();
					
				}
				catch (System.Exception ex)
				{
					error_code+=ex.Message+"\n";
				}
			}

			
			if (cn.State == ConnectionState.Closed )
				return false;

			SqlCeCommand updateCmd = new SqlCeCommand("", cn);
			SqlCeCommand insertCmd = new SqlCeCommand("", cn);

			SqlCeCommand clearcmd = new SqlCeCommand("Delete FROM towary", cn);

			// TableDirect opens the towary table without a query; the updatable result set lets
			// rows be inserted directly, which avoids running a SQL statement per line.
			SqlCeCommand comcmd = cn.CreateCommand();

			comcmd.CommandText = "towary";
			comcmd.CommandType = System.Data.CommandType.TableDirect;

			SqlCeResultSet result = comcmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable);

			SqlCeUpdatableRecord updat = result.CreateRecord();

			clearcmd.ExecuteNonQuery();

			while ((line = stream.ReadLine()) != null)
			{
				// Double quotes are removed from the whole line before splitting, so quoted fields
				// arrive bare.
				line = line.Replace("\"","");
				big_tab = procedury.ExplodeText2(line, Program.Profil.separator_in, tester);

				if (Program.Profil.pBarcode != -1)
					product.Barcode = big_tab[Program.Profil.pBarcode];
				else
					product.Barcode = "";

				if (Program.Profil.pNazwa != -1)
					product.Name = big_tab[Program.Profil.pNazwa];
				else
					product.Name = "";

				if (Program.Profil.pSymbol != -1)
					product.Symbol = big_tab[Program.Profil.pSymbol];
				else
					product.Symbol = "";

				product.Quantity = product.Price = 0;

				string tScaleSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

				if (Program.Profil.pCena != -1)
					try
					{
						// Parse order for a pl-PL culture: "12.50" fails, replacing commas changes
						// nothing and fails again, and replacing the dot with "," gives 12.50;
						// under en-US, "12,50" succeeds on the second try.
						product.Price = decimal.Parse(big_tab[Program.Profil.pCena], NumberStyles.Float);
					}
					catch 
					{ 
						try 
						{
							product.Price = decimal.Parse(big_tab[Program.Profil.pCena].Replace(",", tScaleSeparator), NumberStyles.Float); 
						} 
						catch 
						{ 
							try
							{
								product.Price = decimal.Parse(big_tab[Program.Profil.pCena].Replace(".", tScaleSeparator), NumberStyles.Float);
							}
							catch
							{ }
						} 
					}

				if (Program.Profil.pStan != -1)
					try
					{
						product.Quantity = decimal.Parse(big_tab[Program.Profil.pStan], NumberStyles.Float);
					}
					catch
					{
						try
						{
							product.Quantity = decimal.Parse(big_tab[Program.Profil.pStan].Replace(",", tScaleSeparator), NumberStyles.Float);
						}
						catch
						{
                            try
							{
								product.Quantity = decimal.Parse(big_tab[Program.Profil.pStan].Replace(".", tScaleSeparator), NumberStyles.Float);
							}
							catch
							{ }
						}
					}

				// The profile flag marks prices given in grosze, so 1250 becomes 12.50.
				if (Program.Profil.CenaOutGr)
					product.Price = product.Price / 100;
				
				if (Program.Profil.pPromocjaDo != -1)
					product.ToWhenPromotion = big_tab[Program.Profil.pPromocjaDo];
				else
					product.ToWhenPromotion = string.Empty;
				
				{
					++line_number;

					// Quotes and trailing white space are stripped from the barcode before the
					// blank check and before it is stored.
					product.Barcode = product.Barcode.Replace("'", "").Replace("\"","").TrimEnd(new char[]{});

					if (!product.Barcode.TrimEnd(new char[] { }).Equals(""))
					{
						product.Name = product.Name.TrimEnd(new char[] {' '});
						product.Symbol = product.Symbol.TrimEnd(new char[] { ' ' });
						// Name and symbol are cut to 60 and 30 characters to fit the nvarchar
						// sizes of the towary table.
						if(product.Name.Length > 60)
							product.Name = product.Name.Substring(0, 60);
						if(product.Symbol.Length > 30)
							product.Symbol = product.Symbol.Substring(0, 30);

						// The ordinals 0 to 5 follow the column order of the towary create
						// statement: barcode, name, stock, price, symbol, promotion end.
						updat.SetString(0, product.Barcode);
						updat.SetString(1, product.Name);
						updat.SetDecimal(2, product.Quantity);
						updat.SetDecimal(3, product.Price);
						updat.SetString(4, product.Symbol);
						updat.SetString(5, product.ToWhenPromotion);
						try
						{
							result.Insert(updat);
							_add++;
						}
						catch (SqlCeException ex)
						{
							// The code counts native error 25016 as a duplicate barcode: the first
							// one clears the clipboard, and each one appends "barcode<TAB>name"
							// and a line break to the clipboard text.
							if (ex.NativeError == 25016)
							{
								if (_i == 0)
								{
									Clipboard.Clear();
								}

								_i++;

								Clipboard.SetText(Clipboard.GetText() + product.Barcode + "\t" + product.Name + "\r\n");
							}
						}

						if (line_number % 10 == 0)
						{
							progressBar1.Value = line_number;
							progressBar1.Refresh();
							Application.DoEvents();
                            this.label_postep.Text = (int)(decimal.Divide(line_number, ile_lini) * 100) + " %";
						}
					}
				}
			}

			stream.Close();

			SqlCeEngine comp = new SqlCeEngine();
			comp.LocalConnectionString = cn.ConnectionString;
			cn.Close();
			this.progressBar1.Value = this.progressBar1.Minimum;
			this.label_postep.Text = "";
			this.progressBar1.Visible = this.label_postep.Visible = false;
		
			AddKomunikat("Zaimportowane pozycje:" + _add.ToString());
			AddKomunikat("Zaimportowano dane.");
			AddKomunikat(BREAKLINE);
			if (_i > 0)
			{
				AddKomunikat("Skopiowano do schowka systemowego");
				AddKomunikat("Duplikaty:" + _i.ToString());
			}

			// No inserted rows counts as failure, so RozpocznijTransmisje shows the conversion
			// error and closes without transmitting.
			if (_add == 0)
				return false;
			
			return true;
			
		}

		/// <summary>
		/// Disposes the designer component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// lbConnectionst1 logs network transfer events, and listBox_komunikat logs conversion
		/// results.
		/// </summary>
		private IContainer components;
		private ProgressBar progressBar1;
		private Label label3;
		private Label label4;
		public Label label_profil;
		public Label label_baza;
		public ListBox lbConnectionst1;
		public ListBox listBox_komunikat;
		private Label label_postep;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private PictureBox pictureBox3;
		private Panel panel1;
		private Label label_transfer;
		private Label labelIP;
		private PictureBox pictureBox4;

		/// <summary>
		/// Builds the fixed dialog layout: conversion list on the left, transfer list on the right,
		/// progress bar underneath, and the transfer panel with its icons and label_transfer placed
		/// over both lists.
		/// </summary>
		private void InitializeComponent()
		{
			this.label_profil = new System.Windows.Forms.Label();
			this.label_baza = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lbConnectionst1 = new System.Windows.Forms.ListBox();
			this.listBox_komunikat = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label_postep = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label_transfer = new System.Windows.Forms.Label();
			this.labelIP = new System.Windows.Forms.Label();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// label_profil
			// 
			this.label_profil.AutoSize = true;
			this.label_profil.ForeColor = System.Drawing.Color.Blue;
			this.label_profil.Location = new System.Drawing.Point(8, 9);
			this.label_profil.Name = "label_profil";
			this.label_profil.Size = new System.Drawing.Size(33, 13);
			this.label_profil.TabIndex = 0;
			this.label_profil.Text = "Profil:";
			// 
			// label_baza
			// 
			this.label_baza.AutoSize = true;
			this.label_baza.ForeColor = System.Drawing.Color.Blue;
			this.label_baza.Location = new System.Drawing.Point(8, 31);
			this.label_baza.Name = "label_baza";
			this.label_baza.Size = new System.Drawing.Size(83, 13);
			this.label_baza.TabIndex = 1;
			this.label_baza.Text = "Baza towarowa:";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(7, 267);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(220, 16);
			this.progressBar1.TabIndex = 2;
			// 
			// lbConnectionst1
			// 
			this.lbConnectionst1.FormattingEnabled = true;
			this.lbConnectionst1.Location = new System.Drawing.Point(284, 88);
			this.lbConnectionst1.Name = "lbConnectionst1";
			this.lbConnectionst1.Size = new System.Drawing.Size(190, 173);
			this.lbConnectionst1.TabIndex = 3;
			// 
			// listBox_komunikat
			// 
			this.listBox_komunikat.FormattingEnabled = true;
			this.listBox_komunikat.Location = new System.Drawing.Point(7, 88);
			this.listBox_komunikat.Name = "listBox_komunikat";
			this.listBox_komunikat.Size = new System.Drawing.Size(262, 173);
			this.listBox_komunikat.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(4, 66);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Konwersja:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(281, 66);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Transmisja:";
			// 
			// label_postep
			// 
			this.label_postep.AutoSize = true;
			this.label_postep.Location = new System.Drawing.Point(234, 270);
			this.label_postep.Name = "label_postep";
			this.label_postep.Size = new System.Drawing.Size(35, 13);
			this.label_postep.TabIndex = 7;
			this.label_postep.Text = "label1";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.panel1.Controls.Add(this.label_transfer);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.pictureBox3);
			this.panel1.Controls.Add(this.pictureBox2);
			this.panel1.Location = new System.Drawing.Point(131, 110);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(222, 68);
			this.panel1.TabIndex = 11;
			this.panel1.VisibleChanged += new System.EventHandler(this.panel1_VisibleChanged);
			// 
			// label_transfer
			// 
			this.label_transfer.AutoSize = true;
			this.label_transfer.Location = new System.Drawing.Point(9, 41);
			this.label_transfer.Name = "label_transfer";
			this.label_transfer.Size = new System.Drawing.Size(0, 13);
			this.label_transfer.TabIndex = 11;
			this.label_transfer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelIP
			// 
			this.labelIP.Location = new System.Drawing.Point(359, 66);
			this.labelIP.Name = "labelIP";
			this.labelIP.Size = new System.Drawing.Size(114, 13);
			this.labelIP.TabIndex = 12;
			this.labelIP.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = global::Dlookup.Properties.Resources.lorrerio_01_transparent;
			this.pictureBox4.Location = new System.Drawing.Point(432, 6);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(40, 40);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox4.TabIndex = 13;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::Dlookup.Properties.Resources.update2_00;
			this.pictureBox1.Location = new System.Drawing.Point(40, 5);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(138, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = global::Dlookup.Properties.Resources.ICS_client1;
			this.pictureBox3.Location = new System.Drawing.Point(180, 5);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(24, 24);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 10;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::Dlookup.Properties.Resources.pda;
			this.pictureBox2.Location = new System.Drawing.Point(15, 5);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(24, 24);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 9;
			this.pictureBox2.TabStop = false;
			// 
			// Form1
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ClientSize = new System.Drawing.Size(485, 289);
			this.Controls.Add(this.pictureBox4);
			this.Controls.Add(this.labelIP);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label_postep);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.listBox_komunikat);
			this.Controls.Add(this.lbConnectionst1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.label_baza);
			this.Controls.Add(this.label_profil);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PC -> Terminal";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
