/*
 * Edits one position passed in through the public pozycja field, which must be set before the form
 * loads. In kompletacja mode only the quantity box can be edited and the expected quantity is
 * shown beside it; otherwise name, price and quantity can all change. Zapisz writes quantity,
 * price and name back into pozycja only when both numbers parse, then closes with OK; Anuluj
 * leaves pozycja unchanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Zalvolia.FullScreenComponents;

namespace Zalvolia.Okna
{
    /// <summary>
    /// Edycja pozycji: ilość (w kompletacji ilość zebrana), a w dokumencie także nazwa i cena.
    /// Po OK zmiany są w pozycja; zapis robi wywołujący.
    /// </summary>
    public class EdycjaPozycji : Form
    {
        public PozycjaClass pozycja;
        /// <summary>
        /// Without a mode set, name and price are editable.
        /// </summary>
        public enumTTrybEdycji TrybDodawania = enumTTrybEdycji.EdycjaDokumentu;
        private Label labelKod;
        private Label labelNazwa;
        private TextBox textBoxNazwa;
        private Label labelCena;
        private TextBox textBoxCena;
        private Label labelIlosc;
        private TextBox textBoxIlosc;
        private Label labelMaByc;
        private Button buttonOK;
        private Button buttonAnuluj;

        public EdycjaPozycji()
        {
            new FormInitialization().Execute(this);
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelKod = new Label();
            this.labelNazwa = new Label();
            this.textBoxNazwa = new TextBox();
            this.labelCena = new Label();
            this.textBoxCena = new TextBox();
            this.labelIlosc = new Label();
            this.textBoxIlosc = new TextBox();
            this.labelMaByc = new Label();
            this.buttonOK = new Button();
            this.buttonAnuluj = new Button();
            this.SuspendLayout();
            this.labelKod.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.labelKod.Location = new Point(4, 4);
            this.labelKod.Size = new Size(232, 20);
            this.labelNazwa.Location = new Point(4, 30);
            this.labelNazwa.Size = new Size(232, 16);
            this.labelNazwa.Text = "Nazwa:";
            this.textBoxNazwa.Location = new Point(4, 48);
            this.textBoxNazwa.Size = new Size(232, 22);
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.labelCena.Location = new Point(4, 78);
            this.labelCena.Size = new Size(100, 16);
            this.labelCena.Text = "Cena:";
            this.textBoxCena.Location = new Point(4, 96);
            this.textBoxCena.Size = new Size(100, 22);
            this.textBoxCena.Name = "textBoxCena";
            this.labelIlosc.Location = new Point(4, 126);
            this.labelIlosc.Size = new Size(100, 16);
            this.labelIlosc.Text = "Ilość:";
            this.textBoxIlosc.Location = new Point(4, 144);
            this.textBoxIlosc.Size = new Size(100, 22);
            this.textBoxIlosc.Name = "textBoxIlosc";
            this.labelMaByc.Location = new Point(112, 147);
            this.labelMaByc.Size = new Size(124, 16);
            this.buttonOK.Location = new Point(4, 252);
            this.buttonOK.Size = new Size(110, 30);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "Zapisz";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonAnuluj.Location = new Point(126, 252);
            this.buttonAnuluj.Size = new Size(110, 30);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(240, 294);
            this.Controls.AddRange(new Control[] { this.labelKod, this.labelNazwa, this.textBoxNazwa, this.labelCena, this.textBoxCena, this.labelIlosc, this.textBoxIlosc, this.labelMaByc, this.buttonOK, this.buttonAnuluj });
            this.Name = "EdycjaPozycji";
            this.Text = "Edycja pozycji";
            this.Load += new EventHandler(this.EdycjaPozycji_Load);
            this.ResumeLayout(false);
        }

        private void EdycjaPozycji_Load(object sender, EventArgs e)
        {
            new SetControlToFullScreen().Execute(this);
            this.labelKod.Text = pozycja.Barcode;
            this.textBoxNazwa.Text = pozycja.Nazwa;
            // Numbers are shown in the current culture; saving accepts its decimal separator or a
            // dot.
            this.textBoxCena.Text = pozycja.Cena.ToString(CultureInfo.CurrentCulture);
            this.textBoxIlosc.Text = pozycja.Ilosc.ToString(CultureInfo.CurrentCulture);
            // W kompletacji zmienia się tylko ilość zebrana; ilość oczekiwana jest obok.
            bool kompletacja = TrybDodawania == enumTTrybEdycji.EdycjaKompletacji;
            this.textBoxNazwa.ReadOnly = this.textBoxCena.ReadOnly = kompletacja;
            this.labelMaByc.Text = kompletacja ? "Ma być: " + pozycja.IloscKompletacja.ToString(CultureInfo.CurrentCulture) : "";
            this.textBoxIlosc.Focus();
            this.textBoxIlosc.SelectAll();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            decimal ilosc, cena;
            // The dot is mapped to the culture separator, e.g. "2.5" becomes 2.5. In kompletacja
            // mode the read-only price box still holds the loaded value, so price and name are
            // written back unchanged.
            if (!decimal.TryParse(this.textBoxIlosc.Text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out ilosc)
                || !decimal.TryParse(this.textBoxCena.Text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out cena))
            {
                MessageBox.Show("Błędna liczba !");
                return;
            }
            // Any parsable quantity, including zero or a negative one, is accepted here.
            pozycja.Ilosc = ilosc;
            pozycja.Cena = cena;
            pozycja.Nazwa = this.textBoxNazwa.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
