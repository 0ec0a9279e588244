/*
 * Scanning screen that appends positions to one document. Enter in the code box looks the code up
 * and moves focus to the quantity box prefilled with 1; Enter there turns the looked-up item into
 * a position of the document. The looked-up item is cleared after each successful add, so a new
 * scan is needed before the next add. The last added position is kept so the overlaid Pdod panel
 * can edit its two extra fields, and both Pdod commands only hide the panel and return focus to
 * the code box.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Zalvolia.FullScreenComponents;

namespace Zalvolia.Okna
{
    /// <summary>
    /// Skanowanie pozycji do dokumentu: kod (skaner lub klawiatura, zakończony Enter), towar z
    /// bazy, ilość (Enter dodaje pozycję). Pdod uzupełnia dwa pola dodatkowe ostatniej pozycji.
    /// </summary>
    public class DodajPozycje : Form
    {
        private DokumentClass Dokument;
        /// <summary>
        /// Item from the last lookup; null until Znajdz runs and again after a successful add.
        /// </summary>
        private TowarClass towar;
        /// <summary>
        /// Last position added in this window; null until the first add, which keeps the
        /// extra-fields button inactive.
        /// </summary>
        public PozycjaClass ostatnia;
        private Label labelDokument;
        private Label labelKod;
        public TextBox textBoxKod;
        public Label labelNazwa;
        public Label labelCena;
        private Label labelIlosc;
        public TextBox textBoxIlosc;
        public Label labelInfo;
        private Button buttonPola;
        private Button buttonZamknij;
        private Pdod pdod;

        public DodajPozycje(DokumentClass dokument)
        {
            this.Dokument = dokument;
            new FormInitialization().Execute(this);
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelDokument = new Label();
            this.labelKod = new Label();
            this.textBoxKod = new TextBox();
            this.labelNazwa = new Label();
            this.labelCena = new Label();
            this.labelIlosc = new Label();
            this.textBoxIlosc = new TextBox();
            this.labelInfo = new Label();
            this.buttonPola = new Button();
            this.buttonZamknij = new Button();
            this.pdod = new Pdod();
            this.SuspendLayout();
            this.labelDokument.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.labelDokument.Location = new Point(4, 4);
            this.labelDokument.Size = new Size(232, 20);
            this.labelKod.Location = new Point(4, 30);
            this.labelKod.Size = new Size(232, 16);
            this.labelKod.Text = "Kod kreskowy:";
            this.textBoxKod.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.textBoxKod.Location = new Point(4, 48);
            this.textBoxKod.Size = new Size(232, 26);
            this.textBoxKod.Name = "textBoxKod";
            this.textBoxKod.KeyPress += new KeyPressEventHandler(this.textBoxKod_KeyPress);
            this.labelNazwa.Location = new Point(4, 82);
            this.labelNazwa.Size = new Size(232, 34);
            this.labelCena.Location = new Point(4, 118);
            this.labelCena.Size = new Size(232, 16);
            this.labelIlosc.Location = new Point(4, 142);
            this.labelIlosc.Size = new Size(60, 16);
            this.labelIlosc.Text = "Ilość:";
            this.textBoxIlosc.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.textBoxIlosc.Location = new Point(68, 138);
            this.textBoxIlosc.Size = new Size(100, 26);
            this.textBoxIlosc.Name = "textBoxIlosc";
            this.textBoxIlosc.KeyPress += new KeyPressEventHandler(this.textBoxIlosc_KeyPress);
            this.labelInfo.Location = new Point(4, 172);
            this.labelInfo.Size = new Size(232, 34);
            this.buttonPola.Location = new Point(4, 252);
            this.buttonPola.Size = new Size(110, 30);
            this.buttonPola.Name = "buttonPola";
            this.buttonPola.Text = "Pola dodatkowe";
            this.buttonPola.Click += new EventHandler(this.buttonPola_Click);
            this.buttonZamknij.Location = new Point(126, 252);
            this.buttonZamknij.Size = new Size(110, 30);
            this.buttonZamknij.Name = "buttonZamknij";
            this.buttonZamknij.Text = "Zamknij";
            this.buttonZamknij.DialogResult = DialogResult.OK;
            this.pdod.Location = new Point(0, 0);
            this.pdod.Visible = false;
            this.pdod.SaveCommand += new Pdod.ButtonClickedHandler(this.pdod_Zamknij);
            this.pdod.ReturnCommand += new Pdod.ButtonClickedHandler(this.pdod_Zamknij);
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.pdod);
            this.Controls.AddRange(new Control[] { this.labelDokument, this.labelKod, this.textBoxKod, this.labelNazwa, this.labelCena, this.labelIlosc, this.textBoxIlosc, this.labelInfo, this.buttonPola, this.buttonZamknij });
            this.Name = "DodajPozycje";
            this.Text = "Pozycje";
            this.Load += new EventHandler(this.DodajPozycje_Load);
            this.ResumeLayout(false);
        }

        private void DodajPozycje_Load(object sender, EventArgs e)
        {
            new SetControlToFullScreen().Execute(this);
            this.labelDokument.Text = Dokument.TypDokumentu + " " + Dokument.NrDokumentu;
            this.textBoxKod.Focus();
        }

        /// <summary>
        /// Towar o danym kodzie; nieznany dostaje nazwę Parametry.AutoNazwa i cenę 0.
        /// </summary>
        public void Znajdz(string kod)
        {
            towar = new TowarClass(kod);
            this.labelNazwa.Text = towar.Nazwa;
            this.labelCena.Text = "Cena: " + towar.Cena1.ToString("0.00");
            this.labelInfo.Text = towar.CzyJestWBazie ? "" : "Towar spoza bazy";
            this.textBoxIlosc.Text = "1";
            this.textBoxIlosc.Focus();
            this.textBoxIlosc.SelectAll();
        }

        /// <summary>
        /// Dodaje pozycję znalezionego towaru z podaną ilością.
        /// </summary>
        public bool Dodaj(decimal ilosc)
        {
            // Without a lookup, or after a successful add has cleared towar, nothing is added.
            if (towar == null) return false;
            PozycjaClass pozycja = towar.InicjujPozycje();
            pozycja.IdDokumentu = Dokument.IdDokumentu;
            pozycja.Ilosc = ilosc;
            // On a failed save towar stays set, so another Enter retries the same item.
            if (!Dokument.DodajPozycje(pozycja))
            {
                this.labelInfo.Text = "Błąd zapisu pozycji !";
                return false;
            }
            ostatnia = pozycja;
            this.labelInfo.Text = "Dodano: " + pozycja.Barcode + " x " + ilosc.ToString();
            towar = null;
            this.textBoxKod.Text = "";
            this.textBoxKod.Focus();
            return true;
        }

        private void textBoxKod_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            // Marks the Enter key as handled so the box does not process it.
            e.Handled = true;
            // An empty or blank code is ignored and the previous lookup stays as it was.
            if (this.textBoxKod.Text.Trim() == "") return;
            Znajdz(this.textBoxKod.Text.Trim());
        }

        private void textBoxIlosc_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r') return;
            e.Handled = true;
            decimal ilosc;
            // The dot is replaced by the culture's decimal separator so "1.5" parses as 1.5 where
            // the separator is a comma. Zero is rejected; negative quantities pass.
            if (!decimal.TryParse(this.textBoxIlosc.Text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out ilosc) || ilosc == 0)
            {
                MessageBox.Show("Błędna ilość !");
                return;
            }
            Dodaj(ilosc);
        }

        private void buttonPola_Click(object sender, EventArgs e)
        {
            // Does nothing until a position has been added in this window.
            if (ostatnia == null) return;
            this.pdod.pozycja = ostatnia;
            this.pdod.textBox1.Text = ostatnia.Pole01;
            this.pdod.textBox2.Text = ostatnia.Pole02;
            this.pdod.ShowIt = true;
            this.pdod.Visible = true;
            this.pdod.BringToFront();
        }

        private void pdod_Zamknij()
        {
            this.pdod.Visible = false;
            this.textBoxKod.Focus();
        }
    }
}
