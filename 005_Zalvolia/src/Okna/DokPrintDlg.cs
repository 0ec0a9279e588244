/*
 * Print-options dialog whose properties wrap its controls, so copies, EAN printing and paper width
 * can be set before showing it and read afterwards. Drukuj closes with OK and Anuluj with Cancel;
 * nothing is printed here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalvolia.FullScreenComponents;

namespace Zalvolia.Okna
{
    /// <summary>
    /// Ustawienia wydruku dokumentu: liczba kopii, drukowanie EAN, szerokość papieru (75/80/100).
    /// </summary>
    public class DokPrintDlg : Form
    {
        private NumericUpDown numericKopie;
        private CheckBox checkBoxEan;
        private ComboBox comboSzerokosc;
        private Label label1;
        private Label label2;
        private Button buttonDrukuj;
        private Button buttonAnuluj;

        public DokPrintDlg()
        {
            new FormInitialization().Execute(this);
            this.InitializeComponent();
        }

        public int PrintRepeat
        {
            get { return (int)this.numericKopie.Value; }
            // Clamped to the 1 to 99 range, so 0 becomes 1 and 150 becomes 99 instead of the
            // NumericUpDown throwing.
            set { this.numericKopie.Value = Math.Max(this.numericKopie.Minimum, Math.Min(this.numericKopie.Maximum, value)); }
        }

        public bool PrintEan
        {
            get { return this.checkBoxEan.Checked; }
            set { this.checkBoxEan.Checked = value; }
        }

        public int dok_szerokosc
        {
            // The list holds only 75, 80 and 100 with 80 preselected, so the shown text always
            // parses.
            get { return int.Parse(this.comboSzerokosc.Text); }
            set { this.comboSzerokosc.SelectedItem = value.ToString(); }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.numericKopie = new NumericUpDown();
            this.checkBoxEan = new CheckBox();
            this.label2 = new Label();
            this.comboSzerokosc = new ComboBox();
            this.buttonDrukuj = new Button();
            this.buttonAnuluj = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(8, 12);
            this.label1.Size = new Size(120, 20);
            this.label1.Text = "Liczba kopii:";
            this.numericKopie.Location = new Point(136, 10);
            this.numericKopie.Size = new Size(96, 22);
            this.numericKopie.Minimum = 1;
            this.numericKopie.Maximum = 99;
            this.numericKopie.Name = "numericKopie";
            this.checkBoxEan.Location = new Point(8, 44);
            this.checkBoxEan.Size = new Size(224, 20);
            this.checkBoxEan.Text = "Drukuj kody EAN";
            this.checkBoxEan.Name = "checkBoxEan";
            this.label2.Location = new Point(8, 78);
            this.label2.Size = new Size(120, 20);
            this.label2.Text = "Szerokość [mm]:";
            this.comboSzerokosc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSzerokosc.Items.AddRange(new object[] { "75", "80", "100" });
            this.comboSzerokosc.SelectedIndex = 1;
            this.comboSzerokosc.Location = new Point(136, 76);
            this.comboSzerokosc.Size = new Size(96, 22);
            this.comboSzerokosc.Name = "comboSzerokosc";
            this.buttonDrukuj.Location = new Point(4, 252);
            this.buttonDrukuj.Size = new Size(110, 30);
            this.buttonDrukuj.Name = "buttonDrukuj";
            this.buttonDrukuj.Text = "Drukuj";
            this.buttonDrukuj.DialogResult = DialogResult.OK;
            this.buttonAnuluj.Location = new Point(126, 252);
            this.buttonAnuluj.Size = new Size(110, 30);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(240, 294);
            this.Controls.AddRange(new Control[] { this.label1, this.numericKopie, this.checkBoxEan, this.label2, this.comboSzerokosc, this.buttonDrukuj, this.buttonAnuluj });
            this.Name = "DokPrintDlg";
            this.Text = "Wydruk";
            this.Load += new EventHandler(this.DokPrintDlg_Load);
            this.ResumeLayout(false);
        }

        private void DokPrintDlg_Load(object sender, EventArgs e)
        {
            new SetControlToFullScreen().Execute(this);
        }
    }
}
