/*
 * Receives data from a handheld terminal over TCP port 8080 and turns it into text files on the
 * PC. The caller sets TextFile and calls RozpocznijTransmisje2 or RozpocznijTransmisjeFileByFile.
 * In database mode the received bytes are saved as terminal.sdf next to the executable. SDF2Txt or
 * SDF2TxtFileByFile then read that file through SQL Server Compact and write active pozycje rows
 * as lines, built from the field codes, lengths and separator in Program.Profil. In text mode the
 * bytes go straight into Program.PlikTekstowyDok. A watchdog thread stops the shared tcpListener
 * after 17 seconds, so a blocking accept fails when no terminal connects.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Net;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Globalization;

namespace Dlookup
{
    public class Form2 : Form
    {
        private IContainer components = null;
        ProgressBar progressBar1;
        Label label3;
        Label label4;
        public Label label_profil;
        public Label label_baza;
        public ListBox lbConnectionst1;
        public ListBox listBox_komunikat;
        Label label_postep;
        PictureBox pictureBox3;
        PictureBox pictureBox2;
        PictureBox pictureBox1;
        Panel panel1;
        Label label_transfer;
        Label labelIP;
        PictureBox pictureBox4;
        private DelegacjaTransmisji DelegatTransmisji;
        /// <summary>
        /// Shared with listenerThread, which stops it on timeout. Each transfer method assigns a
        /// new listener here before starting it.
        /// </summary>
        private TcpListener tcpListener;

        private const string BREAKLINE = "--------------------------------------------------";

        /// <summary>
        /// Schema of the dokumenty table as the queries below use it. id_dokumentu links to
        /// pozycje, and nr_dokumentu is unique and becomes the output file name in
        /// SDF2TxtFileByFile.
        /// </summary>
        private string DefaultDokumenty = "create table dokumenty (" +
                            "id_dokumentu int not null , " +
                            "nr_dokumentu nvarchar (30) not null, " +
                            "typ_dokumentu nvarchar (20), " +
                            "nazwa_kontrahenta nvarchar (80), " +
                            "data_utworzenia datetime, " +
                            "nr_dok_auto int," +
                            "constraint PK__dokumenty primary key(id_dokumentu)," +
                            "UNIQUE (nr_dokumentu))";

        /// <summary>
        /// Schema of the towary table, keyed by barcode. The export queries in this form do not
        /// read it.
        /// </summary>
        private string DefaultTowary = "create table towary (" +
                            "barcode nvarchar (20) not null, " +
                            "nazwa nvarchar (40), " +
                            "stan money, " +
                            "cena_podst money, " +
                            "symbol nvarchar (20)," +
                            "constraint PK__towary primary key(barcode)," +
                            "UNIQUE (barcode))";

        /// <summary>
        /// Schema of pozycje. The identity id_pozycje gives the output line order, aktywne = 1
        /// selects the rows that are exported, and pole01/pole02 feed the field codes '1' and '2'.
        /// </summary>
        private string DefaultPozycje = "create table pozycje (" +
                            "id_pozycje int not null IDENTITY(1,1), " +
                            "id_dokumentu int, " +
                            "barcode nvarchar (20), " +
                            "nazwa nvarchar (40), " +
                            "cena money , " +
                            "ilosc money, " +
                            "aktywne bit," +
                            "ilosc_wzor money," +
                            "pole01 nvarchar(30)," +
                            "pole02 nvarchar(30)," +
                            "constraint PK__pozycje primary key(id_pozycje)," +
                            "UNIQUE (id_pozycje))";

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets Form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed, non-resizable dialog. The left list is for messages (newest first via
        /// AddKomunikat), the right list is the transmission log, and the progress bar sits at the
        /// bottom. The yellow panel1 with the KB counter overlays the centre and stays hidden until
        /// data arrives. Form1_Load and panel1_VisibleChanged are wired here.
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
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_transfer = new System.Windows.Forms.Label();
            this.labelIP = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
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
            this.label_baza.Size = new System.Drawing.Size(91, 13);
            this.label_baza.TabIndex = 1;
            this.label_baza.Text = "Plik dokumentów:";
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
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Dlookup.Properties.Resources.ICS_client1;
            this.pictureBox3.Location = new System.Drawing.Point(180, 5);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(24, 24);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 13;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Dlookup.Properties.Resources.pda;
            this.pictureBox2.Location = new System.Drawing.Point(15, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Dlookup.Properties.Resources.update2_00;
            this.pictureBox1.Location = new System.Drawing.Point(40, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(138, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.panel1.Controls.Add(this.label_transfer);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Location = new System.Drawing.Point(131, 110);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(222, 68);
            this.panel1.TabIndex = 14;
            this.panel1.VisibleChanged += new System.EventHandler(this.panel1_VisibleChanged);
            // 
            // label_transfer
            // 
            this.label_transfer.AutoSize = true;
            this.label_transfer.Location = new System.Drawing.Point(9, 43);
            this.label_transfer.Name = "label_transfer";
            this.label_transfer.Size = new System.Drawing.Size(0, 13);
            this.label_transfer.TabIndex = 14;
            // 
            // labelIP
            // 
            this.labelIP.Location = new System.Drawing.Point(362, 66);
            this.labelIP.Name = "labelIP";
            this.labelIP.Size = new System.Drawing.Size(111, 13);
            this.labelIP.TabIndex = 15;
            this.labelIP.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Dlookup.Properties.Resources.lorrerio_01_transparent;
            this.pictureBox4.Location = new System.Drawing.Point(432, 6);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(40, 40);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 16;
            this.pictureBox4.TabStop = false;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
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
            this.Name = "Form2";
            this.Text = "Terminal -> PC";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Form2()
        {
            InitializeComponent();
            // Appends the assembly's product version to the caption, so the title reads "Terminal
            // -> PC - " followed by that version.
            this.Text += " - " + ProductVersion;
        }

        //Pobranie adresu IP
        public string IpAdress()
        {
            // Returns an IPv4 address of this machine for display, or "?" when the host has none.
            // IPv6 entries are skipped.
            IPHostEntry heserver;
            string ret = "?";
            heserver = Dns.GetHostEntry(Dns.GetHostName());
            // There is no break, so a later IPv4 entry overwrites an earlier one. A list of IPv6,
            // A, B yields B, the last IPv4 address in list order.
            foreach (IPAddress ipheserver in heserver.AddressList)
            {
                if (ipheserver.AddressFamily == AddressFamily.InterNetwork)
                    ret = ipheserver.ToString(); 
            }
            return ret;
        }



        /// <summary>
        /// Hides the progress bar, its label and the transfer panel until a transfer actually
        /// starts receiving.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            label_postep.Text = "";
            progressBar1.Value = 0;
            progressBar1.Visible = label_postep.Visible = false;
            panel1.Visible=false;
            // A failed DNS lookup is ignored, which leaves the IP label empty instead of stopping
            // the form from loading.
            try
            {
                labelIP.Text = "IP: " + IpAdress();
            }
            catch { }
        }



        /// <summary>
        /// Runs one complete receive-and-convert cycle and then closes the form. In database mode
        /// only one document is exported, chosen by the user when the file holds several.
        /// </summary>
        public void RozpocznijTransmisje2()
        {
            // Lets the freshly shown form paint before the blocking network wait starts on this
            // same UI thread.
            Application.DoEvents();

            bool czyRecivePowiodlSie = false;

            if (!TextFile)
            {
                czyRecivePowiodlSie = TransmisjaZTerminala();
            }
            else
            {
                // Text mode returns no status. The received file is the final output, so no
                // conversion step follows.
                TransmisjaZTerminalaTXT();
            }
            panel1.Visible = false;

            if (!TextFile)
            {
                // After a failed receive the user may reuse an older terminal.sdf. When none
                // exists, the method returns early and the form stays open instead of closing.
                if (!czyRecivePowiodlSie)
                {
                    if (!File.Exists(Application.StartupPath + @"\terminal.sdf")) return;
                    if (MessageBox.Show("Transmisja z terminala zakonczyła się niepowodzeniem.\nCzy odczytać dane z poprzedniego pliku pobranego wcześniej z terminala?", "Komunikat", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        //Usuwanie pliku zaimportowanych danych
                        try
                        {
                            // Declining the fallback deletes the target text file and leaves
                            // without converting. Errors such as an empty path are swallowed.
                            File.Delete(Program.PlikTekstowyDok);
                        }
                        catch { }
                        return;
                    }
                }
                // Reached after a successful receive or an accepted fallback. Its result is not
                // checked, and the form closes after it either way.
                SDF2Txt();           
            }
            // Keeps the final log lines on screen for a second before the form closes.
            Thread.Sleep(1000);
            Close();
        }

        /// <summary>
        /// Variant that exports every document into its own file. Program.PlikTekstowyDok acts here
        /// as a path prefix rather than a full file name.
        /// </summary>
        public void RozpocznijTransmisjeFileByFile()
        {
            Application.DoEvents();

            if (!TextFile)
            {
                TransmisjaZTerminala();
            }
            else
            {
                TransmisjaZTerminalaTXT();
            }
            panel1.Visible = false;

            if (!TextFile)
            {
                // The receive result is not consulted. Conversion runs whenever terminal.sdf
                // exists, even one left from an earlier transfer when this receive timed out.
                if (!File.Exists(Application.StartupPath + @"\terminal.sdf")) return;
                SDF2TxtFileByFile();
            }
            Thread.Sleep(1000);
            Close();
        }

       

        /// <summary>
        /// Wskazanie nazwy pliku w sposób ręczny
        /// </summary>
        /// <returns>Zwrócenie nazwy wybranego pliku</returns>
        private string NazwaPlikuWskazana()
        {
            // Returns "" on cancel, on a missing file or on a zero-length file, and the full path
            // otherwise. Callers treat "" as no file chosen.
            OpenFileDialog FDialog = new OpenFileDialog();
            string sRet = "";
            string NazwaPliku = "";
            FDialog.FileName = "";
            FDialog.Filter = "Plik tekstowy (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";
            if (FDialog.ShowDialog() != DialogResult.OK) return sRet;
            NazwaPliku = FDialog.FileName; //Nazwa pliku
            if (!File.Exists(NazwaPliku)) return sRet;

            if (NazwaPliku == "") return sRet;

            FileInfo f = new FileInfo(NazwaPliku);
            // Only a non-empty existing file is accepted. TransmisjaZTerminalaTXT later overwrites
            // that chosen file with the received data.
            if (f.Length == 0) return sRet;

            return NazwaPliku;
        }

        /// <summary>
        /// Wypelnia DataTable danymi na podstawie polecenia SqlCeCommnd i zamyka polecenie.
        /// </summary>
        /// <param name="selectCommand">Object IDbCommand za pomocą którego uzyskiwane są dane.</param>
        public DataTable FillDataTableCE(SqlCeCommand selectCommand)
        {
            // Returns an empty table when the connection is not open or the fill fails. The
            // command is always disposed, so callers must not reuse it. The connection stays open
            // and remains the caller's responsibility.
            DataTable dataTable = new DataTable();

            if (selectCommand.Connection.State == ConnectionState.Open)
            {
                try
                {
                    SqlCeDataAdapter SqlCeDataAd = new SqlCeDataAdapter(selectCommand);
                    // Gives the table the current culture, so sorting and filtering of text follow
                    // the user's regional settings.
                    dataTable.Locale=System.Globalization.CultureInfo.CurrentCulture;
                    SqlCeDataAd.Fill(dataTable);
                }
                catch (Exception)
                {
                }
            }

            selectCommand.Dispose();
            return dataTable;
        }

        /// <summary>
        /// Exports one document from terminal.sdf. It lists documents newest first, picks one
        /// (automatically when there is only one) and resolves the output path. Each active
        /// position then becomes one line. Returns false on an open failure, no documents,
        /// cancelled choice or cancelled save; the connection is closed on each of those paths
        /// except the open failure.
        /// </summary>
        private bool SDF2Txt()
        {
            // Each row read overwrites it. With exactly one document it therefore ends up holding
            // that document's contractor, and the dialog path replaces it with the selected row's
            // value.
            string kontrahent = "";
            SqlCeConnection SqlCeCon = new SqlCeConnection();

            // Points at the same file that TransmisjaZTerminala writes.
            SqlCeCon.ConnectionString = "Data Source=" + Application.StartupPath + @"\terminal.sdf";
            if (SqlCeCon.State != ConnectionState.Open)
            {
                try
                {
                    SqlCeCon.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // An open failure has already shown its exception text above. This second check gives
            // the user a general message and stops.
            if (SqlCeCon.State != ConnectionState.Open)
            {
                MessageBox.Show("Błąd!. Nie można podłączyć pliku bazy danych.");
                return false;
            }


            SqlCeCommand sqlcecmd = new SqlCeCommand("", SqlCeCon);
            SqlCeCommand sqlcecmdPOZ = new SqlCeCommand("", SqlCeCon);

            sqlcecmd.CommandText = "SELECT id_dokumentu,nr_dokumentu,data_utworzenia,nazwa_kontrahenta FROM dokumenty ORDER BY data_utworzenia DESC";

            string id_dokumentu = "";
            
            SqlCeDataReader dataread = sqlcecmd.ExecuteReader();

            // Column 0 holds id_dokumentu with zero width, so it is hidden but still readable from
            // the selected item later.
            WyborDokumentu frmWybor = new WyborDokumentu();
            frmWybor.lista.Clear();
            frmWybor.lista.Columns.Add("id_dokumentu", 0, HorizontalAlignment.Left);
            frmWybor.lista.Columns.Add("Nr dokumentu", 150, HorizontalAlignment.Left);
            frmWybor.lista.Columns.Add("Data utworzenia", 150, HorizontalAlignment.Left);
            frmWybor.lista.Columns.Add("Kontrahent", 300, HorizontalAlignment.Left);

            Procedury proc = new Procedury();

            ListViewItem li;
            while (dataread.Read())
            {
                // A row that fails to format is skipped, so it is not offered for selection.
                try
                {
                    li = new ListViewItem();
                    li.Text = dataread[0].ToString();
                    li.SubItems.Add(dataread[1].ToString());
                    li.SubItems.Add(dataread[2].ToString()); 
                    li.SubItems.Add(dataread[3].ToString());
                    kontrahent = dataread[3].ToString(); 
                    frmWybor.lista.Items.Add(li);
                }
                catch (Exception)
                {
                }
            }
            dataread.Close();

            if (frmWybor.lista.Items.Count == 0)
            {
                SqlCeCon.Close();
                SqlCeCon.Dispose();
                return false;
            }

            // A single document is taken without showing the dialog.
            if (frmWybor.lista.Items.Count == 1)
            {
                ListViewItem liselect = frmWybor.lista.Items[0];
                id_dokumentu = liselect.SubItems[0].Text;
            }

            // With several documents, a cancel or an OK without a selection leaves id_dokumentu
            // empty, and the next check returns false.
            if (frmWybor.lista.Items.Count > 1)
                if (frmWybor.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        id_dokumentu = frmWybor.lista.SelectedItems[0].SubItems[0].Text;
                        kontrahent = frmWybor.lista.SelectedItems[0].SubItems[3].Text;
                    }
                    catch (Exception)
                    {
                    }
                }

            if (id_dokumentu.Equals("")) { SqlCeCon.Close(); SqlCeCon.Dispose(); return false; }



            sqlcecmdPOZ.CommandText = "SELECT barcode,nazwa,cena,ilosc,pole01,pole02,id_pozycje FROM pozycje WHERE id_dokumentu=@id_dokumentu AND aktywne=1 ORDER by id_pozycje ASC";
            // The id text came from an int column through ToString, so converting it back to int
            // matches the parameter to the key.
            sqlcecmdPOZ.Parameters.AddWithValue("@id_dokumentu", Convert.ToInt32(id_dokumentu));
           
            SaveFileDialog saveDialog = new SaveFileDialog();

            // A path preset in Program.PlikTekstowyDok is used silently. Only a null or empty one
            // opens the save dialog.
            string Filename = Program.PlikTekstowyDok;
            if (Program.PlikTekstowyDok == "" || Program.PlikTekstowyDok == null)
            {
                saveDialog.FileName = "";
                saveDialog.Filter = "Plik tekstowy (*.txt)|*.txt|Wszystkie pliki (*.*)|*.*";
                if (saveDialog.ShowDialog() != DialogResult.OK) { SqlCeCon.Close(); SqlCeCon.Dispose(); return false; }
                Filename = saveDialog.FileName;
            }

            if (Filename == "") { SqlCeCon.Close(); SqlCeCon.Dispose(); return false; }
            SqlCeDataReader datareadPoz = sqlcecmdPOZ.ExecuteReader();

            // Overwrites any existing file (append is false) and encodes the text with Windows
            // code page 1250.
            StreamWriter streamPlik = new StreamWriter(Filename, false, System.Text.Encoding.GetEncoding(1250));

            string linia;

            while (datareadPoz.Read())
            {
                linia = "";

                // ZwracanePola is a string of one-letter field codes, and ZwracaneDlugosciPol
                // gives the length code at the same index. Each code appends its value and then
                // the separator. Codes with no branch add nothing, not even a separator. For
                // example, codes "bi" with separator ';' and no padding give "barcode;ilosc;".
                for (int i = 0; i < Program.Profil.ZwracanePola.Length; i++)
                {
                    //barcode
                    if (Program.Profil.ZwracanePola[i] == 'b')
                    {
                        // A -1 length means the raw value is appended. Any other length makes
                        // formatuj_pole produce the text instead.
                        string pole = datareadPoz[0].ToString();
                        int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                        if (dlugosc == -1) 
                            linia += pole; //brak dopełnienia
                        else 
                            linia += proc.formatuj_pole(pole, dlugosc, true);

                        linia += Program.Profil.ZwracaneSeparatorPol;
                    }

                    //nazwa
                    if (Program.Profil.ZwracanePola[i] == 'n')
                    {
                        string pole = datareadPoz[1].ToString();
                        int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                        if (dlugosc == -1) linia += pole; //brak dopełnienia
                        else linia += proc.formatuj_pole(pole, dlugosc, true);

                        linia += Program.Profil.ZwracaneSeparatorPol;
                    }

                    //cena
                    if (Program.Profil.ZwracanePola[i] == 'c')
                    {
                        string pole = datareadPoz[2].ToString();
                        // Forces a dot as the decimal mark whatever the culture, so "12,5" is
                        // written as "12.5".
                        pole = pole.Replace(",", ".");
                        int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                        if (dlugosc == -1) 
                            linia += pole; //brak dopełnienia
                        else 
                            linia += proc.formatuj_pole(pole, dlugosc, true);

                        linia += Program.Profil.ZwracaneSeparatorPol;
                    }

                    //cena bez przecinka, 2 miejsca po przecinku
                    if (Program.Profil.ZwracanePola[i] == 'g')
                    {
                        // A NULL price stays "" because the formatted branch is skipped.
                        string pole = datareadPoz[2].ToString();
                        if (!datareadPoz.IsDBNull(2))
                        {
                            decimal cena = datareadPoz.GetDecimal(2);
                            // Two fixed decimals with an optional integer part: 12.5 becomes
                            // "12.50" and 0.5 becomes ".50". In a comma culture 12.5 becomes
                            // "12,50".
                            pole = cena.ToString("#.00");
                        }
                        pole = pole.Replace(",", ".");
                        // Removes the decimal mark after normalising it to a dot, giving the price
                        // in hundredths: "12.50" becomes "1250", ".50" becomes "50" and zero
                        // becomes "00".
                        pole = pole.Replace(".", "");
                        int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                        if (dlugosc == -1) 
                            linia += pole; //brak dopełnienia
                        else 
                            linia += proc.formatuj_pole(pole, dlugosc, true);

                        linia += Program.Profil.ZwracaneSeparatorPol;
                    }

                    //ilosc
                    if (Program.Profil.ZwracanePola[i] == 'i')
                    {
                        string pole = datareadPoz[3].ToString();
                        // Same dot normalisation as for price, so a quantity of 3,5 is written as
                        // "3.5".
                        pole = pole.Replace(",", ".");
                        int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                        if (dlugosc == -1) linia += pole; //brak dopełnienia
                        else linia += proc.formatuj_pole(pole, dlugosc, true);

                        linia += Program.Profil.ZwracaneSeparatorPol;
                    }

                    //wartość pusta
                    if (Program.Profil.ZwracanePola[i] == 'e')
                    {
                        // Emits an empty value. With a length code this gives a blank field of
                        // that width, which lets the layout reserve a column.
                        string pole = "";
                        int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                        if (dlugosc == -1) linia += pole; //brak dopełnienia
                        else linia += proc.formatuj_pole(pole, dlugosc, true);

                        linia += Program.Profil.ZwracaneSeparatorPol;
                    }

                    //zawartość pola 01  STRING
                    if (Program.Profil.ZwracanePola[i] == '1')
                    {
                        string pole = datareadPoz[4].ToString();
                        int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                        if (dlugosc == -1) linia += pole; //brak dopełnienia
                        else linia += proc.formatuj_pole(pole, dlugosc, true);

                        linia += Program.Profil.ZwracaneSeparatorPol;
                    }

                    //zawrtość pola 02  STRING
                    if (Program.Profil.ZwracanePola[i] == '2')
                    {
                        string pole = datareadPoz[5].ToString();
                        int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                        if (dlugosc == -1) linia += pole; //brak dopełnienia
                        else linia += proc.formatuj_pole(pole, dlugosc, true);

                        linia += Program.Profil.ZwracaneSeparatorPol;
                    }

                    //zawrtość Kontrahent  STRING
                    if (Program.Profil.ZwracanePola[i] == 'k')
                    {
                        // The contractor belongs to the chosen document, so every line of the file
                        // repeats the same value.
                        string pole = kontrahent;
                        int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                        if (dlugosc == -1) linia += pole; //brak dopełnienia
                        else linia += proc.formatuj_pole(pole, dlugosc, true);

                        linia += Program.Profil.ZwracaneSeparatorPol;
                    }

                }

                // Drops the last character, which is the trailing separator when the separator is
                // one character long. At least one recognised field code is needed, because
                // Substring on an empty line throws.
                streamPlik.WriteLine(linia.Substring(0, linia.Length - 1));
            }

            datareadPoz.Close();
            streamPlik.Close();

            SqlCeCon.Close();
            SqlCeCon.Dispose();

            return true;
        }

        /// <summary>
        /// Exports every document in terminal.sdf, newest first, each to its own file without
        /// asking the user. Returns true even when there are no documents, and false only when the
        /// database cannot be opened.
        /// </summary>
        private bool SDF2TxtFileByFile()
        {
            string kontrahent = "";
            SqlCeConnection SqlCeCon = new SqlCeConnection();

            SqlCeCon.ConnectionString = "Data Source=" + Application.StartupPath + @"\terminal.sdf";
            if (SqlCeCon.State != ConnectionState.Open)
            {
                try
                {
                    SqlCeCon.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            if (SqlCeCon.State != ConnectionState.Open)
            {
                MessageBox.Show("Błąd!. Nie można podłączyć pliku bazy danych.");
                return false;
            }


            SqlCeCommand sqlcecmd = new SqlCeCommand("", SqlCeCon);
            SqlCeCommand sqlcecmdPOZ = new SqlCeCommand("", SqlCeCon);

            sqlcecmd.CommandText = "SELECT id_dokumentu,nr_dokumentu,data_utworzenia,nazwa_kontrahenta FROM dokumenty ORDER BY data_utworzenia DESC";

            string id_dokumentu = "";
            
            SqlCeDataReader dataread = sqlcecmd.ExecuteReader();


            Procedury proc = new Procedury();

            // The file name is the prefix plus the sanitised document number plus ".txt". With
            // prefix P and number "FV/12" the file is P + "FV_12.txt", since '/' is invalid in
            // file names.
            string nazwapliku="";
            while (dataread.Read())
            {
                id_dokumentu = dataread[0].ToString();
                kontrahent = dataread[3].ToString();
                nazwapliku = Program.PlikTekstowyDok + NazwaPlikuZNumeru(dataread[1].ToString()) + ".txt";



                // Same line builder as SDF2Txt but without a 'g' branch, so that code produces
                // nothing in this export. Not selecting id_pozycje leaves column indexes 0 to 5
                // unchanged.
                sqlcecmdPOZ.CommandText = "SELECT barcode,nazwa,cena,ilosc,pole01,pole02 FROM pozycje WHERE id_dokumentu=@id_dokumentu AND aktywne=1 ORDER by id_pozycje";
                // The command is reused for each document. Clearing first stops a second
                // @id_dokumentu parameter from being added on the next pass.
                sqlcecmdPOZ.Parameters.Clear();
                sqlcecmdPOZ.Parameters.AddWithValue("@id_dokumentu", dataread[0]);

                SqlCeDataReader datareadPoz = sqlcecmdPOZ.ExecuteReader();

                // Created even when the document has no active positions, so such a document gets
                // an empty file. Numbers that sanitise to the same name overwrite each other, and
                // the later document in date order wins.
                StreamWriter streamPlik = new StreamWriter(nazwapliku, false, System.Text.Encoding.GetEncoding(1250));

                string linia;

                while (datareadPoz.Read())
                {
                    linia = "";

                    for (int i = 0; i < Program.Profil.ZwracanePola.Length; i++)
                    {
                        //barcode
                        if (Program.Profil.ZwracanePola[i] == 'b')
                        {
                            string pole = datareadPoz[0].ToString();
                            int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                            if (dlugosc == -1)
                                linia += pole; //brak dopełnienia
                            else
                                linia += proc.formatuj_pole(pole, dlugosc, true);

                            linia += Program.Profil.ZwracaneSeparatorPol;
                        }

                        //nazwa
                        if (Program.Profil.ZwracanePola[i] == 'n')
                        {
                            string pole = datareadPoz[1].ToString();
                            int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                            if (dlugosc == -1) linia += pole; //brak dopełnienia
                            else linia += proc.formatuj_pole(pole, dlugosc, true);

                            linia += Program.Profil.ZwracaneSeparatorPol;
                        }

                        //cena
                        if (Program.Profil.ZwracanePola[i] == 'c')
                        {
                            string pole = datareadPoz[2].ToString();
                            pole = pole.Replace(",", ".");
                            int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                            if (dlugosc == -1)
                                linia += pole; //brak dopełnienia
                            else
                                linia += proc.formatuj_pole(pole, dlugosc, true);

                            linia += Program.Profil.ZwracaneSeparatorPol;
                        }


                        //ilosc
                        if (Program.Profil.ZwracanePola[i] == 'i')
                        {
                            string pole = datareadPoz[3].ToString();
                            pole = pole.Replace(",", ".");
                            int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                            if (dlugosc == -1) linia += pole; //brak dopełnienia
                            else linia += proc.formatuj_pole(pole, dlugosc, true);

                            linia += Program.Profil.ZwracaneSeparatorPol;
                        }

                        //wartość pusta
                        if (Program.Profil.ZwracanePola[i] == 'e')
                        {
                            string pole = "";
                            int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                            if (dlugosc == -1) linia += pole; //brak dopełnienia
                            else linia += proc.formatuj_pole(pole, dlugosc, true);

                            linia += Program.Profil.ZwracaneSeparatorPol;
                        }

                        //zawartość pola 01  STRING
                        if (Program.Profil.ZwracanePola[i] == '1')
                        {
                            string pole = datareadPoz[4].ToString();
                            int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                            if (dlugosc == -1) linia += pole; //brak dopełnienia
                            else linia += proc.formatuj_pole(pole, dlugosc, true);

                            linia += Program.Profil.ZwracaneSeparatorPol;
                        }

                        //zawrtość pola 02  STRING
                        if (Program.Profil.ZwracanePola[i] == '2')
                        {
                            string pole = datareadPoz[5].ToString();
                            int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                            if (dlugosc == -1) linia += pole; //brak dopełnienia
                            else linia += proc.formatuj_pole(pole, dlugosc, true);

                            linia += Program.Profil.ZwracaneSeparatorPol;
                        }

                        //zawrtość Kontrahent  STRING
                        if (Program.Profil.ZwracanePola[i] == 'k')
                        {
                            string pole = kontrahent;
                            int dlugosc = proc.DlugoscPolaDoZapisu(Program.Profil.ZwracaneDlugosciPol[i].ToString());
                            if (dlugosc == -1) linia += pole; //brak dopełnienia
                            else linia += proc.formatuj_pole(pole, dlugosc, true);

                            linia += Program.Profil.ZwracaneSeparatorPol;
                        }

                    }

                    streamPlik.WriteLine(linia.Substring(0, linia.Length - 1));
                }

                datareadPoz.Close();
                streamPlik.Close();
            }
            dataread.Close();

            SqlCeCon.Close();
            SqlCeCon.Dispose();

            return true;
        }


        /// <summary>
        /// Transmisja za pomoca portu IP
        /// </summary>
        private bool TransmisjaZTerminala()
        {
            IPHostEntry ipHostInfo = Dns.GetHostByName(Dns.GetHostName());


            try
            {
                tcpListener = new TcpListener(System.Net.IPAddress.Any, 8080);
            }
            catch
            {
            }

            if (tcpListener == null)
            {
                MessageBox.Show("Nie można uruchomić nasłuchu na porcie 8080", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The watchdog is started before Start, so the 17-second limit covers the whole wait
            // for a client.
            Thread threadNasluchu = new Thread(new ThreadStart(this.listenerThread));

            threadNasluchu.Start();

            Application.DoEvents();

            try
            {
                // Fails, for example, when port 8080 is already in use by another listener.
                tcpListener.Start();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            lbConnectionst1.Items.Add("Rozpoczęty nasłuch na porcie " + 8080);
            lbConnectionst1.Refresh();

            Socket socket;
            // AcceptSocket blocks the UI thread. When the watchdog stops the listener, the call
            // throws and the catch below reports a timeout.
            do
            {
                try
                {
                    socket = tcpListener.AcceptSocket();
                }
                catch
                {
                    lbConnectionst1.Items.Add("Przekroczony czas oczekiwania...");
                    lbConnectionst1.Items.Add("Zakończono nasłuch na porcie " + 8080);
                    lbConnectionst1.Items.Add("");
                    lbConnectionst1.Refresh();
                    // The watchdog thread is aborted on this path before returning.
                    threadNasluchu.Abort();
                    return false;
                }
            }
            while (!socket.Connected);

            lbConnectionst1.Items.Add(" Klient połączony..." + socket.RemoteEndPoint.ToString());
            lbConnectionst1.Refresh();

            NetworkStream networkStream = new NetworkStream(socket);

            int numBytesRead = 0;
            // The stream is copied in chunks of up to 32 KB per read.
            int rozmiar_bufora = 32768;
            byte[] plik_byte = new byte[rozmiar_bufora];
            panel1.Visible = true;

            
                Stream strmLocalFile;
                int razemBajtow = 0;
                // Created only after a client has connected. A timed-out wait therefore leaves the
                // previous terminal.sdf intact for the fallback offered by RozpocznijTransmisje2.
                strmLocalFile = File.Open(Application.StartupPath + @"\terminal.sdf", FileMode.Create);
                lbConnectionst1.Items.Add("Odbieranie...");
                lbConnectionst1.Refresh();
                // Read returns 0 only when the terminal closes its side, so that marks the end of
                // the file. The final pass writes zero bytes.
                do
                {
                    numBytesRead = networkStream.Read(plik_byte, 0, rozmiar_bufora);

                    strmLocalFile.Write(plik_byte, 0, numBytesRead);
                    razemBajtow += numBytesRead;

                    // Rewrites the last log line in place instead of adding one line per chunk.
                    // Integer division shows whole KB: 50000 bytes are reported as 48 KB.
                    lbConnectionst1.Items[lbConnectionst1.Items.Count - 1] = "Odbieranie..." + (razemBajtow / 1024).ToString() + " KB";
                    lbConnectionst1.Refresh();

                    label_transfer.Text = "Odbieranie..." + (razemBajtow / 1024).ToString() + " [KB]";
                    label_transfer.Refresh();
                    panel1.Refresh();
                    this.Refresh();
                    // Pumps messages between reads so the window still repaints and responds
                    // during a long transfer on the UI thread.
                    Application.DoEvents();
                }
                while (numBytesRead != 0);

                networkStream.Close();
                strmLocalFile.Close();
            socket.Close();
            // Stops the listener at once rather than waiting for the watchdog, so the port is
            // released as soon as the file is saved.
            tcpListener.Stop();

            lbConnectionst1.Items.Add("Zakończono odbieranie danych");
            lbConnectionst1.Refresh();

            lbConnectionst1.Items.Add("Zakończono nasłuch na porcie " + 8080);
            lbConnectionst1.Items.Add("");
            lbConnectionst1.Items.Add("");
            lbConnectionst1.Refresh();
            return true;
        }

        /// <summary>
        /// Text mode: the terminal's bytes are written unchanged into Program.PlikTekstowyDok. When
        /// that path is empty, the user chooses the file first, and the choice stays in the global
        /// for later calls.
        /// </summary>
        private void TransmisjaZTerminalaTXT()
        {
            if (Program.PlikTekstowyDok == "")
                Program.PlikTekstowyDok = NazwaPlikuWskazana();

            // An empty path here means the selection dialog was cancelled or rejected the file, so
            // nothing is received.
            if (Program.PlikTekstowyDok == "")
            {
                MessageBox.Show("Nie podano nazwy pliku, do którego powinien być zapisany dokument z terminala");
                return;
            }

            IPHostEntry ipHostInfo = Dns.GetHostByName(Dns.GetHostName());


            try
            {
                tcpListener = new TcpListener(System.Net.IPAddress.Any, 8080);
            }
            catch
            {
            }

            if (tcpListener == null)
            {
                MessageBox.Show("Nie można uruchomić nasłuchu na porcie 8080", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Same watchdog as the database mode. It stops the shared listener after 17 seconds
            // without a client.
            Thread ThreadNasluchu = new Thread(new ThreadStart(this.listenerThread));

            ThreadNasluchu.Start();

            Application.DoEvents();

            
            
                try
                {
                    tcpListener.Start();
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                lbConnectionst1.Items.Add("Rozpoczęty nasłuch na porcie " + 8080);
                lbConnectionst1.Refresh();

                Socket socket;
                do
                {
                    try
                    {
                        // Blocks until a terminal connects or the watchdog stops the listener,
                        // which makes this call throw.
                        socket = tcpListener.AcceptSocket();
                    }
                    catch
                    {
                        lbConnectionst1.Items.Add("Przekroczony czas oczekiwania...");
                        lbConnectionst1.Items.Add("Zakończono nasłuch na porcie " + 8080);
                        lbConnectionst1.Items.Add("");
                        lbConnectionst1.Refresh();
                        ThreadNasluchu.Abort();
                        return;
                    }
                }
                while (!socket.Connected);

                lbConnectionst1.Items.Add(" Klient połączony..." + socket.RemoteEndPoint.ToString());
                lbConnectionst1.Refresh();

                NetworkStream networkStream = new NetworkStream(socket);

                int numBytesRead = 0;
                int rozmiar_bufora = 32768;
                byte[] plik_byte = new byte[rozmiar_bufora];
                panel1.Visible = true;


                 
                Stream strmLocalFile;
                int razemBajtow = 0;
                
                    // Truncates the chosen file. The received bytes are stored as they arrive,
                    // with no encoding conversion.
                    strmLocalFile = File.Open(Program.PlikTekstowyDok, FileMode.Create);
                    lbConnectionst1.Items.Add("Odbieranie...");
                    lbConnectionst1.Refresh();
                    do
                    {
                        // The loop ends when Read returns 0, which happens once the terminal
                        // closes the connection.
                        numBytesRead = networkStream.Read(plik_byte, 0, rozmiar_bufora);

                        strmLocalFile.Write(plik_byte, 0, numBytesRead);
                        razemBajtow += numBytesRead;

                        lbConnectionst1.Items[lbConnectionst1.Items.Count - 1] = "Odbieranie..." + (razemBajtow / 1024).ToString() + " KB";
                        lbConnectionst1.Refresh();

                        label_transfer.Text = "Odbieranie..." + (razemBajtow / 1024).ToString() + " [KB]";
                        label_transfer.Refresh();
                        panel1.Refresh();
                        this.Refresh();
                        Application.DoEvents();
                    }
                    while (numBytesRead != 0);

                    networkStream.Close();
                    strmLocalFile.Close();
               
                
                socket.Close();
                // Releases port 8080 right after the transfer, so the next call can listen on it
                // again.
                tcpListener.Stop();

                lbConnectionst1.Items.Add("Zakończono odbieranie danych");
                lbConnectionst1.Refresh();

                lbConnectionst1.Items.Add("Zakończono nasłuch na porcie " + 8080);
                lbConnectionst1.Items.Add("");
                lbConnectionst1.Items.Add("");
                lbConnectionst1.Refresh();
        }


        /// <summary>
        /// Watchdog run on a separate thread. It spins until 17 seconds have passed since it
        /// started, then stops tcpListener, which breaks a pending AcceptSocket on the UI thread.
        /// It has no other exit, so it ends either this way or by being aborted.
        /// </summary>
        public void listenerThread()
        {

            DateTime tu;

            long dTick1, dTick2;
            bool dpoca;
            tu = DateTime.Now;

            dTick1 = tu.Ticks;

            dpoca = true;

            while (dpoca)
            {
                dTick2 = System.DateTime.Now.Ticks;
                // DateTime ticks are 100 ns, so 170,000,000 ticks are 17 seconds.
                if ((dTick2 - dTick1) > 170000000) //17 sekund
                {
                    tcpListener.Stop();
                    return;
                }
            }
        }


        private void AddKomunikat(string komunikat)
        {
            // Inserting at index 0 keeps the newest message at the top of the list.
            listBox_komunikat.Items.Insert(0, komunikat);
        }

        /// <summary>
        /// Keeps the length and replaces each character that Path reports as invalid in a file name
        /// with '_'. An empty number gives "", and the file then gets only the prefix plus ".txt".
        /// </summary>
        private static string NazwaPlikuZNumeru(string nrDokumentu)
        {
            char[] znaki = nrDokumentu.ToCharArray();
            char[] niedozwolone = Path.GetInvalidFileNameChars();
            for (int i = 0; i < znaki.Length; i++)
            {
                if (Array.IndexOf(niedozwolone, znaki[i]) >= 0)
                    znaki[i] = '_';
            }
            return new string(znaki);
        }

        /// <summary>
        /// Chosen by the caller before a transfer starts. True means the terminal sends the final
        /// text file; false means it sends a terminal.sdf database that is converted afterwards.
        /// </summary>
        public bool TextFile;

        /// <summary>
        /// Forces an immediate repaint, so showing or hiding the transfer panel is drawn even while
        /// the receive loop keeps the thread busy.
        /// </summary>
        private void panel1_VisibleChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }
    }
}
