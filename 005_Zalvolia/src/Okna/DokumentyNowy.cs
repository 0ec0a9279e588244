/*
 * Builds a Windows CE form that creates one warehouse document row in the dokumenty table of
 * Program.ConnectionCE. The user either types a number or takes the next nr_auto through
 * Autonumer, picks a type from the radio buttons, and uses the checkbox to choose whether the type
 * is appended. Each of these changes runs PelnyNumer and previews the result in label4. Creating
 * the document asks for a contractor through WyborKontrahent, refuses a number that already
 * exists, inserts the row, reads its id back into utworzonydokument and closes with
 * DialogResult.OK. All intermediate values live in the shared NDokument instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.Common;
using System.Data.SqlServerCe;
using Microsoft.WindowsCE.Forms;
using Zalvolia.FullScreenComponents;

namespace Zalvolia.Okna
{
    /*
     *Tworzenie nowego dokumentu magazynowego.
     */
    public class DokumentyNowy : Form
    {
        private System.ComponentModel.IContainer components;
        private TextBox textBox1;
        private RadioButton radioButton_dokINW;
        private RadioButton radioButton_dokPZ;
        private PictureBox pictureBox1;
        private Label label2;
        private Button buttonMakeDocument;
        private Button buttonRezygnuj;
        private Label label4;
        private Label label6;
        private Label label5;
        private RadioButton radioButton_dokWZ;
        private Button Automatycznie;
        private RadioButton radioButton_dokFS;
        private RadioButton radioButton_dokFZ;
        private RadioButton radioButton_dokDow;
        private CheckBox checkBox1;
        private Label label8;
        private Label label9;
        private Label label10;
        private Panel panelDocumentTypes;
        /// <summary>
        /// Holds the id of the inserted document. It is assigned just before DialogResult becomes
        /// OK, so a caller reads it only after a successful create.
        /// </summary>
        public int utworzonydokument;
        /// <summary>
        /// Created lazily on the first click of the keyboard icon rather than in
        /// InitializeComponent, so it stays null until then.
        /// </summary>
        private InputPanel inputPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label9 = new Label();
            this.label8 = new Label();
            this.checkBox1 = new CheckBox();
            this.textBox1 = new TextBox();
            this.radioButton_dokDow = new RadioButton();
            this.radioButton_dokFS = new RadioButton();
            this.radioButton_dokFZ = new RadioButton();
            this.Automatycznie = new Button();
            this.radioButton_dokWZ = new RadioButton();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.buttonRezygnuj = new Button();
            this.label2 = new Label();
            this.pictureBox1 = new PictureBox();
            this.radioButton_dokINW = new RadioButton();
            this.radioButton_dokPZ = new RadioButton();
            this.buttonMakeDocument = new Button();
            this.label10 = new Label();
            this.panelDocumentTypes = new Panel();
            this.panelDocumentTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.BackColor = Color.Moccasin;
            this.label9.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.label9.Location = new Point(0, 66);
            this.label9.Name = "label9";
            this.label9.Size = new Size(198, 16);
            this.label9.Text = "Doklej typ do numeru dokumentu";
            this.label9.TextAlign = ContentAlignment.TopCenter;
            // 
            // label8
            // 
            this.label8.BackColor = Color.Moccasin;
            this.label8.Font = new Font("Tahoma", 10F, FontStyle.Italic);
            this.label8.Location = new Point(0, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(229, 16);
            this.label8.Text = "Typ dokumentu";
            this.label8.TextAlign = ContentAlignment.TopRight;
            // 
            // checkBox1
            // 
            this.checkBox1.BackColor = Color.Moccasin;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = CheckState.Checked;
            this.checkBox1.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.checkBox1.Location = new Point(198, 56);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(31, 26);
            this.checkBox1.TabIndex = 40;
            this.checkBox1.CheckStateChanged += new EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.textBox1.Location = new Point(56, 26);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(97, 26);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "textBox1";
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            // 
            // radioButton_dokDow
            // 
            this.radioButton_dokDow.BackColor = Color.Moccasin;
            this.radioButton_dokDow.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.radioButton_dokDow.Location = new Point(119, 36);
            this.radioButton_dokDow.Name = "radioButton_dokDow";
            this.radioButton_dokDow.Size = new Size(110, 20);
            this.radioButton_dokDow.TabIndex = 39;
            this.radioButton_dokDow.TabStop = false;
            this.radioButton_dokDow.Text = "Nieokreślony";
            this.radioButton_dokDow.CheckedChanged += new EventHandler(this.radioButton_dokPZ_CheckedChanged);
            // 
            // radioButton_dokFS
            // 
            this.radioButton_dokFS.BackColor = Color.Moccasin;
            this.radioButton_dokFS.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.radioButton_dokFS.Location = new Point(68, 36);
            this.radioButton_dokFS.Name = "radioButton_dokFS";
            this.radioButton_dokFS.Size = new Size(51, 20);
            this.radioButton_dokFS.TabIndex = 31;
            this.radioButton_dokFS.TabStop = false;
            this.radioButton_dokFS.Text = "FS";
            this.radioButton_dokFS.CheckedChanged += new EventHandler(this.radioButton_dokPZ_CheckedChanged);
            // 
            // radioButton_dokFZ
            // 
            this.radioButton_dokFZ.BackColor = Color.Moccasin;
            this.radioButton_dokFZ.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.radioButton_dokFZ.Location = new Point(68, 16);
            this.radioButton_dokFZ.Name = "radioButton_dokFZ";
            this.radioButton_dokFZ.Size = new Size(51, 20);
            this.radioButton_dokFZ.TabIndex = 30;
            this.radioButton_dokFZ.TabStop = false;
            this.radioButton_dokFZ.Text = "FZ";
            this.radioButton_dokFZ.CheckedChanged += new EventHandler(this.radioButton_dokPZ_CheckedChanged);
            // 
            // Automatycznie
            // 
            this.Automatycznie.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Automatycznie.BackColor = Color.White;
            this.Automatycznie.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.Automatycznie.Location = new Point(159, 25);
            this.Automatycznie.Name = "Automatycznie";
            this.Automatycznie.Size = new Size(76, 28);
            this.Automatycznie.TabIndex = 12;
            this.Automatycznie.Text = "Autonumer";
            this.Automatycznie.Click += new EventHandler(this.Autonumer_Click);
            // 
            // radioButton_dokWZ
            // 
            this.radioButton_dokWZ.BackColor = Color.Moccasin;
            this.radioButton_dokWZ.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.radioButton_dokWZ.Location = new Point(0, 36);
            this.radioButton_dokWZ.Name = "radioButton_dokWZ";
            this.radioButton_dokWZ.Size = new Size(68, 20);
            this.radioButton_dokWZ.TabIndex = 4;
            this.radioButton_dokWZ.TabStop = false;
            this.radioButton_dokWZ.Text = "WZ";
            this.radioButton_dokWZ.CheckedChanged += new EventHandler(this.radioButton_dokPZ_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label6.BackColor = Color.FromArgb(192, 255, 192);
            this.label6.Font = new Font("Tahoma", 10F, FontStyle.Italic);
            this.label6.Location = new Point(5, 235);
            this.label6.Name = "label6";
            this.label6.Size = new Size(229, 14);
            this.label6.Text = "Pełny numer dokumentu:";
            this.label6.TextAlign = ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label5.BackColor = Color.Navy;
            this.label5.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(238, 20);
            this.label5.Text = "Nowy dokument";
            this.label5.TextAlign = ContentAlignment.TopCenter;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label4.BackColor = Color.FromArgb(192, 255, 192);
            this.label4.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.label4.Location = new Point(5, 249);
            this.label4.Name = "label4";
            this.label4.Size = new Size(229, 18);
            this.label4.Text = "label4";
            // 
            // buttonRezygnuj
            // 
            this.buttonRezygnuj.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonRezygnuj.BackColor = Color.White;
            this.buttonRezygnuj.Location = new Point(0, 284);
            this.buttonRezygnuj.Name = "buttonRezygnuj";
            this.buttonRezygnuj.Size = new Size(80, 34);
            this.buttonRezygnuj.TabIndex = 8;
            this.buttonRezygnuj.Text = "Anuluj";
            this.buttonRezygnuj.Click += new EventHandler(this.buttonRezygnuj_Click);
            // 
            // label2
            // 
            this.label2.Font = new Font("Tahoma", 10F, FontStyle.Italic);
            this.label2.Location = new Point(2, 31);
            this.label2.Name = "label2";
            this.label2.Size = new Size(50, 16);
            this.label2.Text = "Numer";
            this.label2.TextAlign = ContentAlignment.TopRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Bottom;
            this.pictureBox1.Location = new Point(96, 285);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // radioButton_dokINW
            // 
            this.radioButton_dokINW.BackColor = Color.Moccasin;
            this.radioButton_dokINW.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.radioButton_dokINW.Location = new Point(119, 16);
            this.radioButton_dokINW.Name = "radioButton_dokINW";
            this.radioButton_dokINW.Size = new Size(110, 20);
            this.radioButton_dokINW.TabIndex = 6;
            this.radioButton_dokINW.TabStop = false;
            this.radioButton_dokINW.Text = "INW";
            this.radioButton_dokINW.CheckedChanged += new EventHandler(this.radioButton_dokPZ_CheckedChanged);
            // 
            // radioButton_dokPZ
            // 
            this.radioButton_dokPZ.BackColor = Color.Moccasin;
            this.radioButton_dokPZ.Checked = true;
            this.radioButton_dokPZ.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.radioButton_dokPZ.Location = new Point(0, 16);
            this.radioButton_dokPZ.Name = "radioButton_dokPZ";
            this.radioButton_dokPZ.Size = new Size(68, 20);
            this.radioButton_dokPZ.TabIndex = 2;
            this.radioButton_dokPZ.TabStop = false;
            this.radioButton_dokPZ.Text = "PZ";
            this.radioButton_dokPZ.CheckedChanged += new EventHandler(this.radioButton_dokPZ_CheckedChanged);
            // 
            // buttonMakeDocument
            // 
            this.buttonMakeDocument.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonMakeDocument.BackColor = Color.White;
            this.buttonMakeDocument.Location = new Point(160, 283);
            this.buttonMakeDocument.Name = "buttonMakeDocument";
            this.buttonMakeDocument.Size = new Size(80, 34);
            this.buttonMakeDocument.TabIndex = 7;
            this.buttonMakeDocument.Text = "Utwórz";
            this.buttonMakeDocument.Click += new EventHandler(this.buttonMakeDocument_Click);
            // 
            // label10
            // 
            this.label10.BackColor = Color.Moccasin;
            this.label10.Location = new Point(0, 56);
            this.label10.Name = "label10";
            this.label10.Size = new Size(201, 10);
            // 
            // panelDocumentTypes
            // 
            this.panelDocumentTypes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelDocumentTypes.BackColor = Color.Moccasin;
            this.panelDocumentTypes.Controls.Add(this.checkBox1);
            this.panelDocumentTypes.Controls.Add(this.label8);
            this.panelDocumentTypes.Controls.Add(this.label9);
            this.panelDocumentTypes.Controls.Add(this.label10);
            this.panelDocumentTypes.Controls.Add(this.radioButton_dokPZ);
            this.panelDocumentTypes.Controls.Add(this.radioButton_dokFZ);
            this.panelDocumentTypes.Controls.Add(this.radioButton_dokDow);
            this.panelDocumentTypes.Controls.Add(this.radioButton_dokINW);
            this.panelDocumentTypes.Controls.Add(this.radioButton_dokFS);
            this.panelDocumentTypes.Controls.Add(this.radioButton_dokWZ);
            this.panelDocumentTypes.Location = new Point(5, 114);
            this.panelDocumentTypes.Name = "panelDocumentTypes";
            this.panelDocumentTypes.Size = new Size(229, 82);
            // 
            // DokumentyNowy
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(192, 224, 255);
            this.ClientSize = new Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panelDocumentTypes);
            this.Controls.Add(this.buttonRezygnuj);
            this.Controls.Add(this.buttonMakeDocument);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Automatycznie);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DokumentyNowy";
            this.Text = "Form1";
            this.Load += new EventHandler(this.Dokumenty_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Dokumenty_Closing);
            this.panelDocumentTypes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Single document record shared by every handler. PelnyNumer writes its type,
        /// Autonumer_Click writes NrAuto, and buttonMakeDocument_Click fills in the contractor,
        /// number and id. Values survive between create attempts on the same form, so a NrAuto
        /// computed on a refused attempt is reused on the next one.
        /// </summary>
        DokumentClass NDokument = new DokumentClass();
        /*
         *Konstruktor. Ustawienie ikony klawiatury, wyczyszczenie pola do wprowadzania numeru 
         * dokumentu.
         *
         */
        public DokumentyNowy()
        {
            new Zalvolia.FullScreenComponents.FormInitialization().Execute(this);
            InitializeComponent();
            pictureBox1.Image = Properties.Resources.klawiaturablue;
            // Clears the designer placeholder texts "textBox1" and "label4" so the number field
            // and the preview start blank.
            textBox1.Text = label4.Text = "";
        }

        /*
         *Wyłączenie okna modyfikacja/nowy dokument   
         */
        private void buttonESC_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();

        }

        /*
         *Włączenie/wyłączenie dodatkowej klawiatury
         */
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                // The keyboard panel is created on first use. Every later click only flips
                // Enabled, so the icon toggles the soft keyboard on and off.
                if (inputPanel1 == null)
                {
                    inputPanel1 = new InputPanel();
                }
                inputPanel1.Enabled = !inputPanel1.Enabled;
            }
            catch { }
        }
        /*
         *Wyłączenie klawiatury po wyjściu z okna tworzenia dokumentu 
         */
        private void Dokumenty_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Hides the soft keyboard when the form closes, but only if it was ever created.
                // Before the first click of the icon, inputPanel1 is still null.
                if (inputPanel1 != null)
                {
                    inputPanel1.Enabled = false;
                }
            }
            catch { }
        }


        private void PrzejdzDoDokumentu(int numer)
        {

        }


        /*
         *Utworzenie nowego dokumentu.
         */
        private void buttonMakeDocument_Click(object sender, EventArgs e)
        {
            // An empty number stops creation here, before any database work.
            if (textBox1.Text == "")
            {
                MessageBox.Show("Nie wpisano numeru dokumentu !");
                return;
            }
            SqlCeCommand cmd = new SqlCeCommand("SELECT COUNT(id_dokumentu) FROM dokumenty", Program.ConnectionCE);
            // Stays 0 if the count query fails, which lets the demo check below pass.
            int docs = 0;
            try
            {
                docs = (int)cmd.ExecuteScalar();
            }
            catch { }
            cmd.Dispose();
            // w wersji demonstracyjnej można stworzyć tylko 2 dokumenty

            if ((docs > 1) & Program.Demo == true)
            {
                // Reached when Demo is set and two or more documents exist. With docs = 1 a second
                // document is still allowed; with docs = 2 creation stops, so a demo database
                // holds at most two.
                MessageBox.Show("W wersji demonstracyjnej można utworzyć 2 dokument");
                return;
            }

            /*wybór kontrahenta do dokumentu 
             *
             * */
            WyborKontrahent wk = new WyborKontrahent();
            // If the contractor dialog is cancelled, the contractor fields of NDokument keep their
            // earlier values and the document is still created with them.
            if (wk.ShowDialog() == DialogResult.OK)
            {
                NDokument.NipKontrahenta = wk.kon.Nip;
                NDokument.IdKontrahenta = wk.kon.Id_Kontrahenta;
                NDokument.NazwaKontrahenta = wk.kon.Nazwa;
                NDokument.AdresKontrahenta = wk.kon.Adres;
            }
            wk.Dispose();

            /*
             * Pobranie numeru autonumeru (wszystkie pozycje powinny mieć jakiś nr_auto)
             *
             * */
            if (NDokument.NrAuto == -1)
            {
                // MAX(nr_auto) on an empty table yields DBNull, whose text is empty, so
                // Int32.Parse throws. The catch then leaves NrAuto at -1 and the increment gives
                // 0. With an existing maximum of 7 the result is 8.
                SqlCeCommand NrAuto = new SqlCeCommand("SELECT MAX(nr_auto) FROM dokumenty", Program.ConnectionCE);
                try
                {
                    NDokument.NrAuto = Int32.Parse(NrAuto.ExecuteScalar().ToString());
                }
                catch
                {
                }
                NrAuto.Dispose();
                NDokument.NrAuto += 1;
            }

            // Rebuilt here so the current radio button and checkbox are used even if no change
            // event ran. The result, such as "15 PZ", is what goes into the numer column.
            NDokument.NrDokumentu = PelnyNumer();

            // puste pole numeru dokumentu
            if (NDokument.NrDokumentu == "")
            {
                return;
            }

            // Compares full numbers, so "15 PZ" and "15 WZ" count as different documents. With the
            // checkbox off, both become "15" and the second is refused.
            SqlCeCommand verifyidnr = new SqlCeCommand("SELECT COUNT(id_dokumentu) FROM dokumenty WHERE numer=@numer", Program.ConnectionCE);
            verifyidnr.Parameters.AddWithValue("@numer", NDokument.NrDokumentu);
            if ((int)verifyidnr.ExecuteScalar() > 0)
            {
                verifyidnr.Dispose();
                MessageBox.Show("Dokument o tym numerze już istnieje");                
                return;
            }



            verifyidnr.Dispose();

            /*
             *Utworzenie dokumentu 
             * 
            */
            SqlCeCommand createnewdokument = new SqlCeCommand("INSERT INTO dokumenty(numer,typ,data,nazwa_kontrahenta,id_kontrahenta,kompletacja,nr_auto,adres_kontrahenta,nip_kontrahenta) VALUES (@numer,@typ,GETDATE(),@nazwa_kontrahenta,@id_kontrahenta,0,@nr_auto,@adres_kontrahenta,@nip_kontrahenta)", Program.ConnectionCE);
            // The database sets the data column through GETDATE(), and kompletacja always starts
            // at 0. All other columns come from NDokument.
            createnewdokument.Parameters.AddWithValue("@numer", NDokument.NrDokumentu);
            createnewdokument.Parameters.AddWithValue("@typ", NDokument.TypDokumentu);
            createnewdokument.Parameters.AddWithValue("@nazwa_kontrahenta", NDokument.NazwaKontrahenta);
            createnewdokument.Parameters.AddWithValue("@id_kontrahenta", NDokument.IdKontrahenta);
            createnewdokument.Parameters.AddWithValue("@nr_auto", NDokument.NrAuto);
            createnewdokument.Parameters.AddWithValue("@adres_kontrahenta", NDokument.AdresKontrahenta);
            createnewdokument.Parameters.AddWithValue("@nip_kontrahenta", NDokument.NipKontrahenta);

            // On failure the database message is shown and the form stays open for another
            // attempt.
            try
            {
                createnewdokument.ExecuteNonQuery();
                createnewdokument.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                createnewdokument.Dispose();
                return;
            }

            /*
             *Pobranie ID dokumentu
             *
             * */
            SqlCeCommand getiddokument = new SqlCeCommand("SELECT id_dokumentu FROM dokumenty WHERE numer=@numer", Program.ConnectionCE);
            // Looks the new row up by numer, which the duplicate check kept unique, to learn its
            // id_dokumentu.
            getiddokument.Parameters.AddWithValue("@numer", NDokument.NrDokumentu);
            try
            {
                NDokument.IdDokumentu = (int)getiddokument.ExecuteScalar();
                getiddokument.Dispose();
            }
            catch
            {
                getiddokument.Dispose();
            }
            // If the lookup fails, IdDokumentu keeps its earlier value. Only -1 stops here with a
            // generic message.
            if (NDokument.IdDokumentu == -1)
            {
                MessageBox.Show("Nieobsługiwany błąd");
                return;
            }




            textBox1.Text = label4.Text = "";
            /*Zamknięcie okna 
              *
              * */
            buttonRezygnuj_Click(null, null);
            /*
              *Czyszczenie kontrolek
              *
              * */
            if (NDokument.IdDokumentu != -1)
            {
                textBox1.Text = "";
                label4.Text = "";
                try
                {
                    // Throws when the keyboard was never opened and inputPanel1 is null; the empty
                    // catch absorbs that.
                    inputPanel1.Enabled = false;
                }
                catch { }
                GC.Collect();
            }
            utworzonydokument = NDokument.IdDokumentu;

            // buttonRezygnuj_Click above set DialogResult to Cancel and called Close. This
            // assignment replaces that value, so the caller sees OK and can read
            // utworzonydokument.
            DialogResult = DialogResult.OK;
            Close();
        }
        private void buttonRezygnuj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Builds the full number from textBox1 and the checked radio button, and stores the type
        /// in NDokument.TypDokumentu as a side effect. For text "15": FS with the checkbox on gives
        /// "15 FS", Nieokreślony gives "15 Nieokreślony", and the checkbox off gives "15". The
        /// radio buttons share panelDocumentTypes, so at most one is checked; if none is, the
        /// previous type stays.
        /// </summary>
        private string PelnyNumer()
        {
            /*
             *Sprawdzenie czy autonumer jest pusty
             *
             * */
            if (NDokument.NrAuto == -1)
            {
                // Blanks the preview while NrAuto is -1. Handlers that assign label4 from the
                // return value overwrite this right away.
                label4.Text = "";
            }
            /*
             *Pobranie typu dokumentu 
             *
             * */
            if (radioButton_dokPZ.Checked) { NDokument.TypDokumentu = "PZ"; }
            if (radioButton_dokWZ.Checked)
            {
                NDokument.TypDokumentu = "WZ";
            }
            if (radioButton_dokFS.Checked)
            {
                NDokument.TypDokumentu = "FS";
            }
            if (radioButton_dokFZ.Checked)
            {
                NDokument.TypDokumentu = "FZ";
            }
            if (radioButton_dokINW.Checked)
            {
                NDokument.TypDokumentu = "INW";
            }
            if (radioButton_dokDow.Checked)
            {
                // "---" is what the typ column receives for the undetermined type. In the number
                // it becomes the word Nieokreślony.
                NDokument.TypDokumentu = "---";
            }
            string nrfull = "";
            /*
             * zbiera całość pełnego numeru (dokumentu + typ)
             *
             * */
            if (checkBox1.Checked)
            {
                if (NDokument.TypDokumentu == "---")
                {
                    nrfull = textBox1.Text + " Nieokreślony";
                }
                else
                {
                    nrfull = textBox1.Text + " " + NDokument.TypDokumentu;
                }
            }
            else
            {
                nrfull = textBox1.Text;
            }
            return nrfull;


        }

        private void Dokumenty_Load(object sender, EventArgs e)
        {
            // Applies the full-screen layout once the form loads and hides the cursor.
            new Zalvolia.FullScreenComponents.SetControlToFullScreen().Execute(this);
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }

        private void Autonumer_Click(object sender, EventArgs e)
        {
            // Reset first so that a failed query ends as 0 + 1.
            NDokument.NrAuto = 0;
            SqlCeCommand NrAuto = new SqlCeCommand("SELECT MAX(nr_auto) FROM dokumenty", Program.ConnectionCE);
            try
            {
                // With a maximum nr_auto of 41 the number field becomes 42. On an empty table,
                // parsing the empty text of DBNull throws and numbering starts at 1.
                NDokument.NrAuto = Int32.Parse(NrAuto.ExecuteScalar().ToString());
            }
            catch
            {
                NDokument.NrAuto = 0;
            }
            NrAuto.Dispose();
            NDokument.NrAuto += 1;
            // Setting the text also fires textBox1_TextChanged. The lines below then store the
            // full number in NDokument and show it in label4.
            textBox1.Text = NDokument.NrAuto.ToString();
            NDokument.NrDokumentu = PelnyNumer();
            label4.Text = NDokument.NrDokumentu;

        }

        private void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {
            // Keeps NrDokumentu and the preview in step when the append-type checkbox changes.
            NDokument.NrDokumentu = PelnyNumer();
            label4.Text = NDokument.NrDokumentu;
        }




        private void radioButton_dokPZ_CheckedChanged(object sender, EventArgs e)
        {
            // All six type radio buttons are wired to this one handler, so any type change
            // refreshes NrDokumentu and the preview.
            NDokument.NrDokumentu = PelnyNumer();
            label4.Text = NDokument.NrDokumentu;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Unlike the other handlers, typing only updates the preview. NrDokumentu is refreshed
            // when the document is created.
            label4.Text = PelnyNumer();
        }

    }
}
