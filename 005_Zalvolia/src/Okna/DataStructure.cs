/*
 * Edits the field layout of a delimited import/export format for one data kind, chosen by a code:
 * "D", "T", "KI", "KO" or "K". UstawPoczatkowe must be called before the form is shown. It loads
 * the format string, the separator, and, depending on the kind, field lengths or an SQL query from
 * Parametry into the controls, and sets RodzajDanych, which every handler branches on. The buttons
 * and context menus then edit listBox1, and for "D" and "KO" they keep listBox2 aligned with it
 * position by position. Zapisz encodes the lists back into Parametry through SaveStructure and
 * closes with OK; Anuluj closes with Cancel and writes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalvolia.Okna
{
    public partial class DataStructure : System.Windows.Forms.Form
    {
        /// <summary>
        /// Field separator text as shown in comboBox1; it is loaded from Parametry and written back
        /// from comboBox1.Text on save.
        /// </summary>
        private string Separator = "";

        /// <summary>
        /// Encoded field layout with one character per field, in order; for example "bnc" is read
        /// back as Kod kreskowy, Nazwa, Cena.
        /// </summary>
        private string Format = "";
       
        /// <summary>
        /// Runs the full-screen setup on the form first, then builds the designer controls; the
        /// form still needs UstawPoczatkowe before use.
        /// </summary>
        public DataStructure()
        {           
            new FullScreenComponents.FormInitialization().Execute(this);
            //
            // Required for Windows Form Designer support
            //            
            InitializeComponent();
        }
        
        /// <summary>
        /// Resets the optional controls to hidden, then shows only those that belong to the
        /// requested kind, so one form instance can be prepared for any kind. A null argument
        /// throws at ToUpper. An unrecognised code leaves Format empty, so the list starts empty
        /// and Dodaj opens no menu.
        /// </summary>
        public void UstawPoczatkowe(string typ_danych)
        {
            listBox2.Visible = button3.Visible = false;
            listBox1.Width = 160;
            panel_sql.Visible = false;
          
            // Stored upper-cased, so "d" and "D" behave the same in every later comparison.
            RodzajDanych = typ_danych.ToUpper();
          
            if (typ_danych.ToUpper() == "D")
            {
                Format = Parametry.FormatDokumenty;
                Separator = Parametry.SeparatorDokumenty;
                label1.Text = "Dokumenty (eksport)";
                listBox2.Items.Clear();
                #region edi
                menuItemPCMarket.Checked = Parametry.FormatDokumentyEDI;
                // With the EDI option on, the list and its editing controls are disabled; the same
                // expression is repeated in menuItemPCMarket_Click.
                listBox1.Enabled = buttonWDol.Enabled = buttonWGore.Enabled = buttonUsun.Enabled = button3.Enabled = comboBox1.Enabled = !menuItemPCMarket.Checked; 
                #endregion edi
                string temp = "";                
                // With no stored lengths, one "-" (no set length) is made per format character and
                // joined with ';'. For example, format "bsn" gives "-;-;-" after the trailing ';'
                // is cut.
                if (Parametry.FormatDokumentyLength == "")
                {
                    if (Parametry.FormatDokumenty.Length > 0)
                    {
                        for (int i = 0; i < Parametry.FormatDokumenty.Length; i++)
                        {
                            temp += "-;";
                        }
                        temp = temp.Substring(0, temp.Length - 1);
                    }
                }
                else
                {
                    temp = Parametry.FormatDokumentyLength;
                }

                if (Parametry.FormatDokumenty != "")
                {
                    // An empty format skips this, so listBox2 stays empty; this matches the empty
                    // listBox1 that WypelnijListe builds.
                    WypelnijDlugosci(temp);
                }
                listBox2.Visible = button3.Visible = true;
                // Narrows listBox1 by 46 pixels to make room for the lengths column beside it; the
                // later screen scaling is applied on top of this width.
                listBox1.Width = 160 - 46;
            }          
            if (typ_danych.ToUpper() == "T")
            {
                Format = Parametry.FormatTowary;
                Separator = Parametry.SeparatorTowary;
                label1.Text = "Towary (import,eksport)";
                #region SQL
                panel_sql.Visible = true;
                this.textBox1.Text = Parametry.SQLQUERY_Towary;
                // The checkbox starts ticked exactly when a query is already stored.
                this.checkBox1.Checked = Parametry.SQLQUERY_Towary != "";
                #endregion SQL
            }
            if (typ_danych.ToUpper() == "KI")
            {
                Format = Parametry.FormatKompletIn;
                Separator = Parametry.SeparatorKompletIn;
                label1.Text = "Kompletacja (import)";
            }
            if (typ_danych.ToUpper() == "KO")
            {
                Format = Parametry.FormatKompletOut;
                Separator = Parametry.SeparatorKompletOut;
                label1.Text = "Kompletacja (eksport)";
                listBox2.Items.Clear();
                string temp = "";
                if (Parametry.FormatKompletOutLength == "")
                {
                    if (Parametry.FormatKompletOut.Length > 0)
                    {
                        for (int i = 0; i < Parametry.FormatKompletOut.Length; i++)
                        {
                            temp += "-;";
                        }
                        temp = temp.Substring(0, temp.Length - 1);
                    }
                }
                else
                {
                    temp = Parametry.FormatKompletOutLength;
                }
                if (Parametry.FormatKompletOut != "")
                {
                    WypelnijDlugosci(temp);
                }
                listBox2.Visible = button3.Visible = true;
                listBox1.Width = 160 - 46;
            }
            if (typ_danych.ToUpper() == "K")
            {
                Format = Parametry.FormatKontrahenci;
                Separator = Parametry.SeparatorKontrahenci;
                label1.Text = "Kontrahenci (import,eksport)";
                #region SQL
                panel_sql.Visible = true;
                this.textBox1.Text = Parametry.SQLQUERY_Kontrahenci;
                this.checkBox1.Checked = Parametry.SQLQUERY_Kontrahenci != "";
                #endregion SQL
            }          
            // Runs after the branches because it reads Format and Separator, which the branches
            // have just set.
            WypelnijListe();
            // Layout is designed for a 240-pixel-wide screen. On a 480-pixel screen the scale is
            // 2, so a 114-pixel list becomes 228 pixels.
            float scale = Screen.PrimaryScreen.Bounds.Width / 240f;
            if (scale != 1)
            {
                listBox1.Width = (int)(listBox1.Width * scale);
                listBox2.Width = (int)(listBox2.Width * scale);
            }
        }
       
        /// <summary>
        /// Splits a ';'-separated length string into listBox2, one entry per field. For example,
        /// "-;10;-" gives "-", "10", "-". The entries are not checked against the number of fields
        /// in listBox1.
        /// </summary>
        private void WypelnijDlugosci(string tresc)
        {
            listBox2.Items.Clear();
            string currentData = tresc;
            string[] lenghts = currentData.Split(';');
            if (lenghts != null)
            {
                for (int i = 0; i < lenghts.Length; i++)
                {
                    listBox2.Items.Add(lenghts[i]);
                }
            }            
        }

        /// <summary>
        /// Decodes Format into display labels, one per recognised character; unknown characters are
        /// skipped, so listBox1 can end up shorter than Format. The labels must match the menu item
        /// texts exactly, because SaveStructure maps the texts back to characters.
        /// </summary>
        private void WypelnijListe()
        {
            listBox1.Items.Clear();
            char currentData;
            string pattern = Format;
            for (int i = 0; i < pattern.Length; i++)
            {
                currentData = pattern[i];
                // Contractors use only the five contractor codes; every other kind uses the full
                // table below.
                if (RodzajDanych == "K")
                {
                    if (currentData == 'q') listBox1.Items.Add("Nazwa kontrahenta");
                    if (currentData == 'x') listBox1.Items.Add("NIP");
                    if (currentData == 'y') listBox1.Items.Add("Adres");
                    if (currentData == 'z') listBox1.Items.Add("ID");
                    if (currentData == 'e') listBox1.Items.Add("Pole puste");
                }
                else
                {
                    if (currentData == 'd') listBox1.Items.Add("Nr dokumentu");
                    if (currentData == 'b') listBox1.Items.Add("Kod kreskowy");
                    if (currentData == 's') listBox1.Items.Add("Symbol");
                    if (currentData == 'n') listBox1.Items.Add("Nazwa");
                    if (currentData == 'c') listBox1.Items.Add("Cena");
                    if (currentData == 'C') listBox1.Items.Add("Cena 2");
                    if (currentData == 'm') listBox1.Items.Add("Stan");
                    // For the kitting kinds, 'i' means the quantity after kitting, and 'I' holds
                    // the quantity to be kitted.
                    if (currentData == 'i')
                    {
                        if (RodzajDanych != "KO" && RodzajDanych != "KI")
                            listBox1.Items.Add("Ilość");
                        else
                            listBox1.Items.Add("Ilość (po kompletacji)");
                    }

                    if (currentData == 'I') listBox1.Items.Add("Ilość (do kompletacji)");
                    if (currentData == '1') listBox1.Items.Add("Pole01");
                    if (currentData == '2') listBox1.Items.Add("Pole02");
                    if (currentData == 'o') listBox1.Items.Add("Opis");
                    if (currentData == 'l') listBox1.Items.Add("Lp");
                    if (currentData == 'q') listBox1.Items.Add("Nazwa kontrahenta");
                    if (currentData == 'x') listBox1.Items.Add("NIP");
                    if (currentData == 'y') listBox1.Items.Add("Adres");
                    if (currentData == 'z') listBox1.Items.Add("ID");
                    if (currentData == 'e') listBox1.Items.Add("Pole puste");
                    if (currentData == 't') listBox1.Items.Add("Typ dokumentu");
                    if (currentData == 'g') listBox1.Items.Add("Cena w groszach");
                    if (currentData == 'G') listBox1.Items.Add("Cena 2 w groszach");
                    if (currentData == 'r') listBox1.Items.Add("Lokalizacja");
                }                
            }
            // Sets the separator shown for editing; the combo box also allows free text besides
            // its three preset items.
            comboBox1.Text = Separator;
        }

        /// <summary>
        /// Encodes listBox1's labels back into one character each, in list order, and writes the
        /// result, the separator and any kind-specific extras to the Parametry entries for
        /// RodzajDanych. A label with no match adds nothing.
        /// </summary>
        private void SaveStructure()
        {
            Separator = comboBox1.Text;
            string temp = "";
            // Every item is a string, because items are only added from menu item texts or from
            // WypelnijListe.
            foreach (String i in listBox1.Items)
            {
                if (RodzajDanych == "K")
                {
                    if (i == "Nazwa kontrahenta") temp += "q";
                    if (i == "NIP") temp += "x";
                    if (i == "Adres") temp += "y";
                    if (i == "ID") temp += "z";
                    if (i == "Pole puste") temp += "e";
                }
                else
                {
                    if (i == "Nr dokumentu") temp += "d";
                    if (i == "Kod kreskowy") temp += "b";
                    if (i == "Symbol") temp += "s";
                    if (i == "Nazwa") temp += "n";
                    if (i == "Cena") temp += "c";
                    if (i == "Stan") temp += "m";
                    if (i == "Cena 2") temp += "C";
                    // Both quantity labels encode to 'i'; WypelnijListe picks the label back by
                    // kind when the format is loaded.
                    if (i == "Ilość (po kompletacji)") temp += "i";
                    if (i == "Ilość") temp += "i";
                    if (i == "Ilość (do kompletacji)") temp += "I";
                    if (i == "Pole01") temp += "1";
                    if (i == "Pole02") temp += "2";
                    if (i == "Opis") temp += "o";
                    if (i == "Lp") temp += "l";
                    if (i == "Nazwa kontrahenta") temp += "q";
                    if (i == "NIP") temp += "x";
                    if (i == "Adres") temp += "y";
                    if (i == "ID") temp += "z";
                    if (i == "Pole puste") temp += "e";
                    if (i == "Typ dokumentu") temp += "t";
                    if (i == "Cena w groszach") temp += "g";
                    if (i == "Cena 2 w groszach") temp += "G";
                    if (i == "Lokalizacja") temp += "r";
                }
            }
            // Only the block for the current kind runs, so the settings of the other kinds are
            // left as they were.
            if (RodzajDanych == "T")
            {
                Parametry.FormatTowary = temp;
                Parametry.SeparatorTowary = Separator;
                #region SQL              
                // The query is stored only while the checkbox is ticked. Unticking it clears the
                // stored query, which switches the SQL import off.
                Parametry.SQLQUERY_Towary = checkBox1.Checked ? textBox1.Text : "";
                #endregion SQL
            }
            if (RodzajDanych == "D")
            {
                Parametry.FormatDokumenty = temp;
                Parametry.SeparatorDokumenty = Separator;
                Parametry.FormatDokumentyEDI = this.menuItemPCMarket.Checked;
                // Joins the lengths with ';' and drops the trailing one. For example, "-", "10",
                // "-" gives "-;10;-", and an empty list gives "".
                string temp2 = "";
                for (int i = 0; i < listBox2.Items.Count; i++)
                {
                    temp2 += listBox2.Items[i] + ";";
                }
                if (temp2.Length > 0)
                    temp2 = temp2.Substring(0, temp2.Length - 1);
                Parametry.FormatDokumentyLength = temp2;
            }
            if (RodzajDanych == "KI")
            {
                Parametry.FormatKompletIn = temp;
                Parametry.SeparatorKompletIn = Separator;
            }
            if (RodzajDanych == "KO")
            {
                Parametry.FormatKompletOut = temp;
                Parametry.SeparatorKompletOut = Separator;
                string temp2 = "";
                for (int i = 0; i < listBox2.Items.Count; i++)
                {
                    temp2 += listBox2.Items[i] + ";";
                }
                if (temp2.Length > 0)
                    temp2 = temp2.Substring(0, temp2.Length - 1);
                Parametry.FormatKompletOutLength = temp2;
            }
            if (RodzajDanych == "K")
            {
                Parametry.FormatKontrahenci = temp;
                Parametry.SeparatorKontrahenci = Separator;
                #region SQL
                Parametry.SQLQUERY_Kontrahenci = checkBox1.Checked ? textBox1.Text : "";
                #endregion SQL
            }
        }

        /// <summary>
        /// Cancel: hides the soft keyboard, ignoring any error, and closes without saving anything.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            #region ukryc klawiature
            try
            {
                inputPanel1.Enabled = false;
            }
            catch
            { }
            #endregion ukryc klawiature
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Saves before setting OK, so a caller that sees OK can read the updated Parametry.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            #region ukryc klawiature
            try
            {
                inputPanel1.Enabled = false;
            }
            catch
            { }
            #endregion ukryc klawiature
            SaveStructure();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Moves the selected field one place down. It inserts a copy two places ahead, then
        /// removes the original. For example, [A,B,C] with A selected at index 0 becomes [A,B,A,C],
        /// then [B,A,C], and index 1 is selected.
        /// </summary>
        private void buttonWDol_Click(object sender, System.EventArgs e)
        {
            if (listBox1.SelectedItem == null) return;
            if (listBox1.SelectedIndex == listBox1.Items.Count - 1) return;
            int temp_indeks = listBox1.SelectedIndex;
            listBox1.Items.Insert(temp_indeks + 2, listBox1.SelectedItem);
            listBox1.Items.RemoveAt(temp_indeks);
            listBox1.SelectedIndex = temp_indeks + 1;
            // The length entry is moved with the same index steps so that it stays paired with its
            // field.
            if (RodzajDanych == "D")
            {
                listBox2.Items.Insert(temp_indeks + 2, listBox2.Items[temp_indeks]);
                listBox2.Items.RemoveAt(temp_indeks);
                listBox2.SelectedIndex = temp_indeks + 1;
            }
            if (RodzajDanych == "KO")
            {
                listBox2.Items.Insert(temp_indeks + 2, listBox2.Items[temp_indeks]);
                listBox2.Items.RemoveAt(temp_indeks);
                listBox2.SelectedIndex = temp_indeks + 1;
            }
        }

        /// <summary>
        /// Moves the selected field one place up. It inserts a copy one place before, then removes
        /// the original, which has shifted to index+1. For example, [A,B,C] with C at index 2
        /// becomes [A,C,B,C], then [A,C,B], and index 1 is selected.
        /// </summary>
        private void buttonWGore_Click(object sender, System.EventArgs e)
        {
            if (listBox1.SelectedItem == null) return;
            if (listBox1.SelectedIndex == 0) return;
            int temp_indeks = listBox1.SelectedIndex;
            listBox1.Items.Insert(temp_indeks - 1, listBox1.SelectedItem);
            listBox1.Items.RemoveAt(temp_indeks + 1);
            listBox1.SelectedIndex = temp_indeks - 1;
            if (RodzajDanych == "D")
            {
                listBox2.Items.Insert(temp_indeks - 1, listBox2.Items[temp_indeks]);
                listBox2.Items.RemoveAt(temp_indeks + 1);
                listBox2.SelectedIndex = temp_indeks - 1;
            }
            if (RodzajDanych == "KO")
            {
                listBox2.Items.Insert(temp_indeks - 1, listBox2.Items[temp_indeks]);
                listBox2.Items.RemoveAt(temp_indeks + 1);
                listBox2.SelectedIndex = temp_indeks - 1;
            }
        }

        /// <summary>
        /// Removes the selected field and, for the kinds with lengths, the length at the same
        /// position.
        /// </summary>
        private void buttonUsun_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The length entry is removed before the field because its position is taken from
                // listBox1's selection, which is lost once the field is removed. Both are removed
                // by position, so equal entries elsewhere stay. With no selection the index is -1,
                // RemoveAt throws, and the catch leaves both lists unchanged.
                if (RodzajDanych == "D")
                {
                    listBox2.Items.RemoveAt(listBox1.SelectedIndex);
                }
                if (RodzajDanych == "KO")
                {
                    listBox2.Items.RemoveAt(listBox1.SelectedIndex);
                }
                listBox1.Items.RemoveAt(listBox1.SelectedIndex);
            }
            catch { }
        }

        /// <summary>
        /// Opens the field menu for the current kind; each of its items goes to MenuItemClick.
        /// </summary>
        private void buttonDodaj_Click(object sender, System.EventArgs e)
        {
            if (RodzajDanych == "T")
            {
                this.contextMenuTowary.Show(this, listBox1.Location);
            }
            if (RodzajDanych == "D")
            {
                this.contextMenuDokumenty.Show(this, listBox1.Location);
            }
            if (RodzajDanych == "KI")
            {
                this.contextMenuKompletacjaIn.Show(this, listBox1.Location);
            }
            if (RodzajDanych == "KO")
            {
                this.contextMenuKompletacjaOut.Show(this, listBox1.Location);
            }
            if (RodzajDanych == "K")
            {
                this.contextMenuKontrahenci.Show(this, listBox1.Location);
            }
        }

        /// <summary>
        /// Appends the clicked menu item's text as a field label, so menu texts must stay identical
        /// to the labels SaveStructure decodes. The same field can be added more than once.
        /// </summary>
        private void MenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.MenuItem temp = (System.Windows.Forms.MenuItem)sender;
                listBox1.Items.Add(temp.Text);
                // A new field starts with "-" (no set length), which keeps listBox2 the same
                // length as listBox1.
                if (RodzajDanych == "D")
                {
                    listBox2.Items.Add("-");
                }
                if (RodzajDanych == "KO")
                {
                    listBox2.Items.Add("-");
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Mirrors the selection into the lengths list so that the pair is highlighted together; an
        /// index that listBox2 does not have is ignored.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (RodzajDanych == "D")
            {
                try
                {
                    listBox2.SelectedIndex = listBox1.SelectedIndex;
                }
                catch { }
            }
            if (RodzajDanych == "KO")
            {
                try
                {
                    listBox2.SelectedIndex = listBox1.SelectedIndex;
                }
                catch { }
            }
        }

        /// <summary>
        /// Edits the length paired with the selected field in the UstalDlugosc dialog. It returns
        /// without change if there is no selection, no entry at that index, or an empty entry.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            if (listBox1.SelectedItem == null) return;
            string temp = "";
            try
            {
                temp = listBox2.Items[listBox1.SelectedIndex].ToString();
            }
            catch
            {
                return;
            }
            if (temp == "") return;
            // "-" is shown as "0" in the dialog, and a "0" entered there is stored back as "-".
            // For example, entering 12 stores "12", and entering 0 stores "-". Empty input or
            // Cancel leaves the entry unchanged.
            if (temp == "-") temp = "0";
            string value = "";
            UstalDlugosc udf = new UstalDlugosc();
            udf.textBox1.Text = temp;
            udf.textBox1.Focus();
            if (udf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                value = udf.textBox1.Text;
                if (value != "")
                {
                    if (value == "0") value = "-";
                    listBox2.Items[listBox1.SelectedIndex] = value;
                }
            }
            udf.Dispose();
            GC.Collect();
        }

        private void DataStructure_Click(object sender, System.EventArgs e)
        {
        }
       
        /// <summary>
        /// Loads an SQL query from a file picked by the user into textBox1. A non-empty result also
        /// ticks the checkbox, so the query is kept on save. Read errors are swallowed, and an
        /// empty result leaves the text box unchanged.
        /// </summary>
        private void GetQueryFromFile(object sender, System.EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Skrypt SQL|*.sql|Pliki tekstowe|*.txt|Wszystkie pliki|*.*";
            openFileDialog1.FilterIndex = 1;
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                // On cancel or with no file name, the form is shown again before returning.
                this.Show();
                return;
            }
            if (openFileDialog1.FileName == "")
            {
                this.Show();
                return;
            }
            string data = "";
            try
            {
                System.IO.StreamReader myFile = System.IO.File.OpenText(openFileDialog1.FileName);
                while (myFile.EndOfStream == false)
                {
                    // ReadLine drops line breaks, so the lines are joined with a space between
                    // them.
                    data += (data == "" ? "" : " ") + myFile.ReadLine();
                }
                myFile.Close();
            }
            catch
            { }
            if (data != "")
            {
                this.textBox1.Text = data;
                this.checkBox1.Checked = true;
            }
        }

        /// <summary>
        /// The SQL test can only be started while there is query text.
        /// </summary>
        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            button_testsql.Enabled = (textBox1.Text != "");
        }
       
        /// <summary>
        /// Connection string for the SQL test, set from outside the form; while it is empty the
        /// test only shows a message.
        /// </summary>
        public string connection_string = "";
    
        /// <summary>
        /// Runs textBox1's text as a query against connection_string and reports the row count and
        /// column names. The connection is opened first; an SqlException there restores the cursor,
        /// shows the error and returns before any query is run.
        /// </summary>
        private void button_testsql_Click(object sender, System.EventArgs e)
        {
            if (this.connection_string == "")
            {
                System.Windows.Forms.MessageBox.Show("Brak konfiguracji połączenia z serwerem SQL");
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            System.Data.SqlClient.SqlConnection conn = null;
            #region connection
            conn = new System.Data.SqlClient.SqlConnection(this.connection_string);
            try
            {
                conn.Open();
            }
            catch (System.Data.SqlClient.SqlException exc)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.Cursor.Hide();                
                System.Windows.Forms.MessageBox.Show("Połączenie nie powiodło się:\n" + exc.Message);
                conn.Dispose();
                return;
            }
          #endregion connection

            System.Data.SqlClient.SqlCommand cmnd = new System.Data.SqlClient.SqlCommand("", conn);
            cmnd.CommandText = textBox1.Text;
            #region execute
            // Row count kept in the single element of the array.
            int[] liczba_rekordow = new int[1];
            string[] nazwy_kolumn = new string[1];
            System.Data.SqlClient.SqlDataReader reader = null;
            bool read_columns = false;
            bool test_succesfull = false;
            try
            {
                reader = cmnd.ExecuteReader();
                while (reader.Read())
                {
                    // Column names are read once, on the first row returned.
                    if (!read_columns)
                    {
                        //odczyt nazw i ilości kolumn
                        nazwy_kolumn = new string[reader.FieldCount];
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            nazwy_kolumn[i] = reader.GetName(i);
                        }
                        read_columns = true;

                    }
                    liczba_rekordow[0]++;
                }
                test_succesfull = true;
            }
            catch
            {
                test_succesfull = false;
            }
            // reader is still null when ExecuteReader throws, so Close is guarded too.
            try
            {
                reader.Close();
            }
            catch
            { }
            #endregion execute
            cmnd.Dispose();
            conn.Close();
            conn.Dispose();
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (test_succesfull)
            {
                // For example, 3 rows with columns Id and Name give "Rekordy:3", "Kolumny:2", and
                // then each name on its own line.
                string komunikat = "Test zakończył się powodzeniem.\nRekordy:" + liczba_rekordow[0] + "\nKolumny:" + nazwy_kolumn.Length + "\n\nNazwy kolumn:\n";
                for (int i = 0; i < nazwy_kolumn.Length; i++)
                {
                    komunikat += nazwy_kolumn[i] + "\n";
                }
                MessageBox.Show(komunikat);
            }
            else
            { MessageBox.Show("Test zakończył się niepowodzeniem"); }
        }

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The keyboard picture toggles the soft input panel; errors from the input panel are
        /// ignored.
        /// </summary>
        private void pictureBox1_Click_1(object sender, System.EventArgs e)
        {
            #region klawiatura
            try
            {
                inputPanel1.Enabled = !inputPanel1.Enabled;
            }
            catch
            { }
            #endregion klawiatura
        }

        /// <summary>
        /// Toggles the EDI PC Market format for documents and locks or unlocks list editing to
        /// match; the flag is written to Parametry only when SaveStructure runs.
        /// </summary>
        private void menuItemPCMarket_Click(object sender, System.EventArgs e)
        {
            menuItemPCMarket.Checked = !menuItemPCMarket.Checked;
            listBox1.Enabled = buttonWDol.Enabled = buttonWGore.Enabled = buttonUsun.Enabled = button3.Enabled = comboBox1.Enabled = !menuItemPCMarket.Checked; 
        }
        /// <summary>
        /// Runs the full-screen sizing when the form loads and sets the keyboard picture that
        /// pictureBox1_Click_1 responds to.
        /// </summary>
        private void DataStructure_Load(object sender, System.EventArgs e)
        {
            new FullScreenComponents.SetControlToFullScreen().Execute(this);
            pictureBox1.Image = Zalvolia.Properties.Resources.klawiaturayellow;
        }
        /// <summary>
        /// Upper-cased data kind code set by UstawPoczatkowe. It selects the menu, the list
        /// mirroring and the Parametry entries that are used. While it is "", no kind-specific
        /// branch runs.
        /// </summary>
        public string RodzajDanych = "";
    }
}
