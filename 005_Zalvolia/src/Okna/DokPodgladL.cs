/*
 * Shows the positions of one document in a details list read from the local SQL CE table pozycje,
 * and lets the user re-sort, edit or delete them. The selected columns and their widths come from
 * comma-separated strings in Parametry, with one set for the Kompletacja mode and one for the
 * normal mode. Every refresh goes through WypelnijListViewDokument, which rebuilds headers and
 * widths and then calls FillListView. Current column widths are copied into fields before each
 * refresh and written back to Parametry on closing. Dokument must be assigned before the form
 * loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace Zalvolia.Okna
{	
	public class DokPodgladL : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListView lista;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Read by Load, the query and every handler: Kompletacja picks the mode and IdDokumentu
		/// filters the rows.
		/// </summary>
		public DokumentClass Dokument;
		public enumTTypPodgladu TypPodgladu;
        /// <summary>
        /// Spliced into the ORDER BY clause; Load sets the default and each header click changes
        /// it.
        /// </summary>
        private string SortColumn;
        private string SortOrder;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.lista = new System.Windows.Forms.ListView();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lista);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 286);
            // 
            // lista
            // 
            this.lista.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lista.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.lista.FullRowSelect = true;
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(240, 286);
            this.lista.TabIndex = 0;
            this.lista.View = System.Windows.Forms.View.Details;
            this.lista.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lista_ColumnClick);
            this.lista.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lista_KeyPress);
            this.lista.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lista_KeyDown);
            // 
            // button3
            // 
            this.button3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button3.Location = new System.Drawing.Point(83, 288);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(74, 30);
            this.button3.TabIndex = 2;
            this.button3.Text = "Usuń";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button2.Location = new System.Drawing.Point(166, 288);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(74, 30);
            this.button2.TabIndex = 0;
            this.button2.Text = "Edytuj";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.button1.Location = new System.Drawing.Point(0, 288);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(74, 30);
            this.button1.TabIndex = 1;
            this.button1.Text = "[ESC] Wróć";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Edytuj pozycję";
            this.menuItem1.Click += new System.EventHandler(this.button2_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Usuń pozycję";
            this.menuItem2.Click += new System.EventHandler(this.button3_Click);
            // 
            // DokPodgladL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DokPodgladL";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.DokPodgladL_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DokPodgladL_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DokPodgladL_KeyPress);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Comma-separated width lists, one entry per column; loaded in Load, refreshed by
		/// ZapamietajKolumnyTemp and saved on Closing.
		/// </summary>
		private string PodgladDokKompSzerokosci=string.Empty;
		private string PodgladDokSzerokosci=string.Empty;

		public DokPodgladL()
		{
			new FullScreenComponents.FormInitialization().Execute(this);
			InitializeComponent();
		}

		private void DokPodgladL_Load(object sender, System.EventArgs e)
		{	
			new FullScreenComponents.SetControlToFullScreen().Execute(this);
			PodgladDokKompSzerokosci=Parametry.PodgladDokKompSzerokosci;
			PodgladDokSzerokosci=Parametry.PodgladDokSzerokosci;   
    
			// Both buttons are hidden first. Kompletacja mode shows only Edytuj and sorts by lp;
			// the other mode shows both buttons and sorts by data.
			button2.Visible=button3.Visible=false;
			if (Dokument.Kompletacja==true)
			{
				button3.Visible=false;	button2.Visible=true;
                SortColumn = "lp";
                SortOrder = "asc";
                this.WypelnijListViewDokument();
                this.lista.Focus();
                // The first row is focused so that Enter or Edytuj has a FocusedItem to work on.
                if (this.lista.Items.Count > 0)
                {
                    this.lista.Items[0].Focused = true;
                    this.lista.Items[0].Selected = true;
                }
				
				
			}
			else
			{
				button2.Visible=button3.Visible=true;

                SortColumn = "data";
                SortOrder = "asc";
                this.WypelnijListViewDokument();
                this.lista.Focus();
                if (this.lista.Items.Count > 0)
                {
                    this.lista.Items[0].Focused = true;
                    this.lista.Items[0].Selected = true;
                }
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// An empty string returns empty; for example "nazwa" becomes "Nazwa".
		/// </summary>
		private string UpperFirstChar(string input)
		{
			string output="";
			if (input=="") return output;
			output=input.Substring(0,1).ToUpper()+input.Substring(1,input.Length-1);
			return output;
		
		}

        private void WypelnijListViewDokument()
        {
            SqlCeCommand command=null;

            // The same Parametry string serves as the SELECT list here and, split on commas, as
            // the header list below, so header i matches reader column i.
            if (Dokument.Kompletacja==true)
                 command = new SqlCeCommand("SELECT "+Parametry.PodgladDokKomp+"  FROM pozycje WHERE (id_dokumentu =@id_dokumentu) order by "+ SortColumn + " " + SortOrder ,Program.ConnectionCE);
            else
                 command = new SqlCeCommand("SELECT "+Parametry.PodgladDok+"  FROM pozycje WHERE (id_dokumentu =@id_dokumentu) order by "+ SortColumn + " " + SortOrder ,Program.ConnectionCE);	
		
			command.Parameters.AddWithValue("@id_dokumentu",Dokument.IdDokumentu);

			string[] columns=null; int[] columnswidth=null;int ix;
			if (Dokument.Kompletacja==true)
			{
				columns = new string[Parametry.PodgladDokKomp.Split(',').Length];
				columnswidth = new int[columns.Length];
				ix=0;
				foreach (string s in Parametry.PodgladDokKomp.Split(','))
				{
					columns[ix]=s.Replace(" ","");
					// This replacement must run before the "ilosc" one; otherwise
					// "ilosckompletacja" would become "Ilośćkompletacja" and never match "Ma być".
					columns[ix]=columns[ix].Replace("ilosckompletacja","Ma być");
					columns[ix]=columns[ix].Replace("ilosc","Ilość");
					columns[ix]=columns[ix].Replace("barcode","Kod kreskowy");
					columns[ix]=UpperFirstChar(columns[ix]);
					ix++;
				}
				ix=0;
				// Widths are matched to columns by position and a 0 becomes 20. A value that does
				// not parse, or an entry past the last column, throws inside the try, so that
				// width is skipped and stays 0.
				foreach (string s in PodgladDokKompSzerokosci.Split(','))
				{
					try
					{
					columnswidth[ix]=int.Parse(s);
					if (columnswidth[ix]==0)columnswidth[ix]=20;
					}
					catch
					{
						
					}

					ix++;
				}
				// The first selected column is hidden; it holds the position id that edit and
				// delete read from SubItems[0].
				columnswidth[0]=0;
				
				FillListView(command,columns,columnswidth);

			}
			else
			{
				columns = new string[Parametry.PodgladDok.Split(',').Length];
				columnswidth = new int[columns.Length];
				ix=0;
				foreach (string s in Parametry.PodgladDok.Split(','))
				{
					columns[ix]=s.Replace(" ","");					
					columns[ix]=columns[ix].Replace("ilosc","Ilość");
					columns[ix]=columns[ix].Replace("barcode","Kod kreskowy");
					columns[ix]=UpperFirstChar(columns[ix]);
					ix++;
				}
				ix=0;
				foreach (string s in PodgladDokSzerokosci.Split(','))
				{
					try
					{
						columnswidth[ix]=int.Parse(s);
						if (columnswidth[ix]==0)columnswidth[ix]=20;
					}
					catch
					{
						
					}
					ix++;
				}
				// The first column is hidden here as well, since the handlers take the id from it
				// in this mode too.
				columnswidth[0]=0;				
				FillListView(command,columns,columnswidth);

			}
			command.Dispose();
		}

		/// <summary>
		/// Reader column 0 becomes the item text and columns 1 to n-1 become subitems, so the query
		/// must return exactly as many columns as kolumny has entries. szerokosci must be at least
		/// as long as kolumny. Returns the number of rows loaded.
		/// </summary>
		public int FillListView(SqlCeCommand command,string[] kolumny, int[] szerokosci)
		{
			// The list is hidden and layout suspended while all rows are added, then restored in
			// one step.
			lista.Visible=false;lista.SuspendLayout();
			lista.Items.Clear();
			lista.Columns.Clear();
			int i;
			for (i = 0; i < kolumny.Length; i++)
			{
				lista.Columns.Add( kolumny[i], szerokosci[i], HorizontalAlignment.Left);
			}
            SqlCeDataReader r = command.ExecuteReader();
            while( r.Read() )
			{
				ListViewItem item = new ListViewItem();
				item.Text = r[0].ToString();
				for( int n = 0; n < kolumny.Length-1; n++)
				{
					item.SubItems.Add( r[n+1].ToString());
				}
				this.lista.Items.Add(item);
			}			
			lista.ResumeLayout();lista.Visible=true;
			r.Close();r.Dispose();
			return lista.Items.Count;
		}

        private void lista_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Widths are saved first because the refill clears the columns and rebuilds them from
            // the stored width string.
            this.ZapamietajKolumnyTemp();
			if (Dokument.Kompletacja==true)
			{
				// The hidden id column is ignored. A header not in this list leaves SortColumn
				// unchanged, but the order still flips. Because the order is shared, clicking a
				// new column after an ascending sort gives a descending one.
				if (e.Column==0) return;
				if (lista.Columns[e.Column].Text == "Nazwa") SortColumn = "nazwa";
				if (lista.Columns[e.Column].Text == "Ilość") SortColumn = "ilosc";
				if (lista.Columns[e.Column].Text == "Ma być") SortColumn = "ilosckompletacja";
				if (lista.Columns[e.Column].Text == "Pole01") SortColumn = "pole01";
				if (lista.Columns[e.Column].Text == "Pole02") SortColumn = "pole02";
				if (lista.Columns[e.Column].Text == "Opis") SortColumn = "opis";
				if (lista.Columns[e.Column].Text == "Lp") SortColumn = "lp";
				if (lista.Columns[e.Column].Text == "Kod kreskowy")SortColumn="barcode";
				if (lista.Columns[e.Column].Text == "Symbol") SortColumn="symbol";
				if (lista.Columns[e.Column].Text == "Lokalizacja") SortColumn="lokalizacja";

				if (SortOrder == "asc")SortOrder = "desc";
				else SortOrder = "asc";

				this.WypelnijListViewDokument();
			}
			else
			{
				if (e.Column==0) return;
				if (lista.Columns[e.Column].Text == "Nazwa") SortColumn = "nazwa";
				if (lista.Columns[e.Column].Text == "Ilość") SortColumn = "ilosc";
				if (lista.Columns[e.Column].Text == "Ma być") SortColumn = "ilosckompletacja";
				if (lista.Columns[e.Column].Text == "Pole01") SortColumn = "pole01";
				if (lista.Columns[e.Column].Text == "Pole02") SortColumn = "pole02";
				if (lista.Columns[e.Column].Text == "Opis") SortColumn = "opis";
				if (lista.Columns[e.Column].Text == "Cena") SortColumn = "cena";
				if (lista.Columns[e.Column].Text == "Kod kreskowy")SortColumn="barcode";
				if (lista.Columns[e.Column].Text == "Symbol") SortColumn="symbol";
				if (lista.Columns[e.Column].Text == "Lokalizacja") SortColumn="lokalizacja";

				if (SortOrder == "asc")SortOrder = "desc";
				else SortOrder = "asc";

				this.WypelnijListViewDokument();
			}

        }

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (lista.FocusedItem==null) return;
			ZapamietajKolumnyTemp();


			PozycjaClass pc=new PozycjaClass();
			// The position id comes from the hidden first column of the focused row.
			pc.Pobierz((int.Parse(lista.FocusedItem.SubItems[0].Text)));

			EdycjaPozycji ep=new EdycjaPozycji();
			// The quantity is captured before the dialog. For example, if it goes from 5 to 8,
			// roznica below is 3 and is passed with the document type when the stock update
			// setting is on.
			decimal oldilosc=pc.Ilosc;
			ep.pozycja=pc;

			if (Dokument.Kompletacja==true)
			{
				ep.TrybDodawania=enumTTrybEdycji.EdycjaKompletacji;
				if (ep.ShowDialog()==DialogResult.OK)
				{
					pc=ep.pozycja;
					pc.Update();				
					this.WypelnijListViewDokument();
				}
			}
			else
			{
				ep.TrybDodawania=enumTTrybEdycji.EdycjaDokumentu;
				if (ep.ShowDialog()==DialogResult.OK)
				{
                    decimal roznica = decimal.Subtract(pc.Ilosc,oldilosc);
                    
                    pc = ep.pozycja;
					if (Parametry.AktualizujStanMagazynu)
					{
                        pc.Update(roznica, Dokument.TypDokumentu);
					}
					else 	
					{
						pc.Update();
					}
					
					this.WypelnijListViewDokument();
				}
			}
			// The dialog is disposed whether or not it returned OK.
			ep.Dispose();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			if (lista.FocusedItem==null) return;
			ZapamietajKolumnyTemp();
			// Deletion runs only outside Kompletacja mode, even when reached from the context
			// menu. The position is loaded first so that its Lp can be used for renumbering after
			// a successful delete. The list is refreshed either way.
			if (Dokument.Kompletacja==false)
			{
					PozycjaClass usuwana = new PozycjaClass();
					usuwana.Pobierz(long.Parse(lista.FocusedItem.SubItems[0].Text));
					if (Dokument.UsunPozycje(long.Parse(lista.FocusedItem.SubItems[0].Text)))
					{
						if (Dokument.Kompletacja==false && Parametry.DocAutoCounter==true) Dokument.PrzeliczLp(usuwana.Lp);
					}
					this.WypelnijListViewDokument();
			}
		}

		private void DokPodgladL_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Esc (27) closes the form and Enter (13) edits the focused row; the null arguments
			// are not read by the handler.
			if (e.KeyChar==(char)27)
			{
				Close();
				return;
			}
			if (e.KeyChar==(char)13)
			{
				button2_Click(null,null);
				return;
			}		
		}

		private void lista_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{			
			if (e.KeyChar==(char)13)
			{
				button2_Click(null,null);
				return;
			}		
		}

		//ZMIANA ITEMÓW PODCZAS PRZEWIJANIA .. 
		private void lista_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Arrow navigation wraps: Down on the last row jumps to the first and Up on the first
			// jumps to the last. Handled stops the default move.
			if (lista.Items.Count==0) return;
			if (lista.FocusedItem==null) return;
			int ix=lista.FocusedItem.Index;				
			if (e.KeyCode==Keys.Down)
			{
				try
				{
					if (ix>=lista.Items.Count-1)
					{
						ix=0;
						lista.Items[ix].Focused=true;lista.Items[ix].Selected=true;
						e.Handled=true;
					}
				}
				catch
				{
						
				}

			}
			if (e.KeyCode==Keys.Up)
			{
				if (ix<=0)
				{
					ix=lista.Items.Count-1;
					lista.Items[ix].Focused=true;lista.Items[ix].Selected=true;
					e.Handled=true;
				}
			}					
			
		}


		/// <summary>
		/// Only the width list for the current mode is written back before the parameters are
		/// saved.
		/// </summary>
		private void DokPodgladL_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ZapamietajKolumnyTemp();
			if(Dokument.Kompletacja==true)	Parametry.PodgladDokKompSzerokosci=PodgladDokKompSzerokosci;
			else Parametry.PodgladDokSzerokosci=PodgladDokSzerokosci;
			Parametry.SaveParameters();
		}

		/// <summary>
		/// Builds a string like "0,120,60" from the current column widths, clamping negative widths
		/// to 0. With no columns, the stored string is left unchanged.
		/// </summary>
		private void ZapamietajKolumnyTemp()
		{
			string w="";
			for (int s=0;s<lista.Columns.Count;s++)
			{
				int i=lista.Columns[s].Width;
				if (i<0) i=0;
				string j=i.ToString()+",";
				w=w+j;
			}
			if (w.Length>0)
			{
				w=w.Substring(0,w.Length-1);
				if (Dokument.Kompletacja==true) 
					PodgladDokKompSzerokosci=w;
				else	
					PodgladDokSzerokosci=w;
			
			}
		
		}
       
	}
    
}
