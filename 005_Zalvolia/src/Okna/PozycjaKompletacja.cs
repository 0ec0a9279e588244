/*
 * Picking screen: each barcode typed or scanned into the box and confirmed with Enter adds one
 * unit to a matching item of Dokument. The screen then shows that item's count against its
 * expected quantity, and the document's overall percentage. Dokument must be assigned before the
 * form loads, because Load reads its type, number and percentage. Zamknij closes the form with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalvolia.FullScreenComponents;

namespace Zalvolia.Okna
{
    /// <summary>
    /// Kompletacja: każdy zeskanowany kod zwiększa ilość zebraną pierwszej niepełnej pozycji
    /// dokumentu z tym kodem (ilosckompletacja to ilość oczekiwana).
    /// </summary>
    public class PozycjaKompletacja : Form
    {
        /// <summary>
        /// Must be set before showing the form; Load dereferences it with no null check.
        /// </summary>
        public DokumentClass Dokument;
        private Label labelDokument;
        private Label labelKod;
        public TextBox textBoxKod;
        public Label labelNazwa;
        public Label labelIlosc;
        public Label labelProcent;
        private Button buttonZamknij;

        public PozycjaKompletacja()
        {
            new FormInitialization().Execute(this);
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelDokument = new Label();
            this.labelKod = new Label();
            this.textBoxKod = new TextBox();
            this.labelNazwa = new Label();
            this.labelIlosc = new Label();
            this.labelProcent = new Label();
            this.buttonZamknij = new Button();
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
            this.labelIlosc.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelIlosc.Location = new Point(4, 120);
            this.labelIlosc.Size = new Size(232, 22);
            this.labelProcent.Location = new Point(4, 150);
            this.labelProcent.Size = new Size(232, 18);
            this.buttonZamknij.Location = new Point(126, 252);
            this.buttonZamknij.Size = new Size(110, 30);
            this.buttonZamknij.Name = "buttonZamknij";
            this.buttonZamknij.Text = "Zamknij";
            this.buttonZamknij.DialogResult = DialogResult.OK;
            this.ClientSize = new Size(240, 294);
            this.Controls.AddRange(new Control[] { this.labelDokument, this.labelKod, this.textBoxKod, this.labelNazwa, this.labelIlosc, this.labelProcent, this.buttonZamknij });
            this.Name = "PozycjaKompletacja";
            this.Text = "Kompletacja";
            this.Load += new EventHandler(this.PozycjaKompletacja_Load);
            this.ResumeLayout(false);
        }

        private void PozycjaKompletacja_Load(object sender, EventArgs e)
        {
            new SetControlToFullScreen().Execute(this);
            // The header is built once at load, e.g. type "WZ" and number "12" give "WZ 12".
            this.labelDokument.Text = Dokument.TypDokumentu + " " + Dokument.NrDokumentu;
            this.labelProcent.Text = "Skompletowano: " + Dokument.ProcentSkompletowania() + " %";
            this.textBoxKod.Focus();
        }

        /// <summary>
        /// Zalicza jedną sztukę kodu; false, gdy dokument nie ma pozycji z tym kodem.
        /// </summary>
        public bool Zalicz(string kod)
        {
            PozycjaClass pozycja = new PozycjaClass();
            // Najpierw pozycje jeszcze niepełne; gdy wszystkie z tym kodem są pełne, nadmiar
            // trafia do pierwszej z nich.
            if (!pozycja.ZnajdzPoKodzieKompletacjaNieskompletowane(kod, Dokument.IdDokumentu)
                && !pozycja.ZnajdzPoKodzieKompletacja(kod, Dokument.IdDokumentu))
            {
                this.labelNazwa.Text = "Brak kodu " + kod + " w dokumencie !";
                this.labelIlosc.Text = "";
                return false;
            }
            // Each accepted scan adds exactly one, even when the item is already full, so the
            // label can read e.g. "6 / 5" after a surplus scan.
            pozycja.Ilosc += 1;
            pozycja.Update();
            this.labelNazwa.Text = pozycja.Nazwa;
            this.labelIlosc.Text = pozycja.Ilosc.ToString() + " / " + pozycja.IloscKompletacja.ToString();
            // The percentage is recomputed from Dokument after every scan, not kept locally.
            this.labelProcent.Text = "Skompletowano: " + Dokument.ProcentSkompletowania() + " %";
            return true;
        }

        private void textBoxKod_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter triggers counting; every other key reaches the text box as usual.
            if (e.KeyChar != '\r') return;
            // Marking the key handled keeps the carriage return out of the text box.
            e.Handled = true;
            if (this.textBoxKod.Text.Trim() != "")
                Zalicz(this.textBoxKod.Text.Trim());
            // Cleared even for a blank or unknown code, so the next scan starts from an empty box.
            this.textBoxKod.Text = "";
        }
    }
}
