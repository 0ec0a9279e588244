/*
 * Installer window that loads saved settings into the folder box and two radio pairs on load, and
 * writes them back through Parametry before each install and on every close. Installing runs the
 * Desktop or WinCE package from the installer's own folder, passing the chosen target folder as
 * its argument, and reports success or the exception message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Instalator.Properties;

namespace Instalator
{
    /// <summary>
    /// Okno instalatora: folder docelowy, miejsce (komputer albo pamięć USB), urządzenie (Desktop
    /// albo Win32 CE) oraz instalacja pakietu dla wybranego urządzenia.
    /// </summary>
    public class Form1 : Form
    {
        private PictureBox pictureBoxLogo;
        private Label labelFolder;
        public TextBox textBoxFolder;
        private Button buttonFolder;
        private GroupBox groupBoxMiejsce;
        public RadioButton radioButtonKomputer;
        public RadioButton radioButtonUSB;
        private GroupBox groupBoxUrzadzenie;
        public RadioButton radioButtonDesktop;
        public RadioButton radioButtonWinCE;
        private Button buttonInstaluj;
        private Button buttonZamknij;

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pictureBoxLogo = new PictureBox();
            this.labelFolder = new Label();
            this.textBoxFolder = new TextBox();
            this.buttonFolder = new Button();
            this.groupBoxMiejsce = new GroupBox();
            this.radioButtonKomputer = new RadioButton();
            this.radioButtonUSB = new RadioButton();
            this.groupBoxUrzadzenie = new GroupBox();
            this.radioButtonDesktop = new RadioButton();
            this.radioButtonWinCE = new RadioButton();
            this.buttonInstaluj = new Button();
            this.buttonZamknij = new Button();
            this.SuspendLayout();
            this.pictureBoxLogo.Image = Resources.LORRERIO_LOGO;
            this.pictureBoxLogo.Location = new Point(12, 12);
            this.pictureBoxLogo.Size = new Size(64, 64);
            this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.labelFolder.Location = new Point(90, 12);
            this.labelFolder.Size = new Size(280, 18);
            this.labelFolder.Text = "Folder instalacji:";
            this.textBoxFolder.Location = new Point(90, 34);
            this.textBoxFolder.Size = new Size(250, 22);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.ReadOnly = true;
            this.buttonFolder.Location = new Point(346, 33);
            this.buttonFolder.Size = new Size(30, 24);
            this.buttonFolder.Text = "...";
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Click += new EventHandler(this.buttonFolder_Click);
            this.groupBoxMiejsce.Location = new Point(12, 86);
            this.groupBoxMiejsce.Size = new Size(180, 76);
            this.groupBoxMiejsce.Text = "Miejsce";
            this.radioButtonKomputer.Location = new Point(10, 20);
            this.radioButtonKomputer.Size = new Size(160, 22);
            this.radioButtonKomputer.Text = "Komputer";
            this.radioButtonUSB.Location = new Point(10, 46);
            this.radioButtonUSB.Size = new Size(160, 22);
            this.radioButtonUSB.Text = "Pamięć USB";
            this.groupBoxMiejsce.Controls.Add(this.radioButtonKomputer);
            this.groupBoxMiejsce.Controls.Add(this.radioButtonUSB);
            this.groupBoxUrzadzenie.Location = new Point(200, 86);
            this.groupBoxUrzadzenie.Size = new Size(180, 76);
            this.groupBoxUrzadzenie.Text = "Urządzenie";
            this.radioButtonDesktop.Location = new Point(10, 20);
            this.radioButtonDesktop.Size = new Size(160, 22);
            this.radioButtonDesktop.Text = "Desktop";
            this.radioButtonWinCE.Location = new Point(10, 46);
            this.radioButtonWinCE.Size = new Size(160, 22);
            this.radioButtonWinCE.Text = "Win32 CE";
            this.groupBoxUrzadzenie.Controls.Add(this.radioButtonDesktop);
            this.groupBoxUrzadzenie.Controls.Add(this.radioButtonWinCE);
            this.buttonInstaluj.Image = Resources.update2_00;
            this.buttonInstaluj.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonInstaluj.Location = new Point(12, 176);
            this.buttonInstaluj.Size = new Size(180, 36);
            this.buttonInstaluj.Text = "Instaluj";
            this.buttonInstaluj.Name = "buttonInstaluj";
            this.buttonInstaluj.Click += new EventHandler(this.buttonInstaluj_Click);
            this.buttonZamknij.Image = Resources.small_Exit;
            this.buttonZamknij.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonZamknij.Location = new Point(200, 176);
            this.buttonZamknij.Size = new Size(180, 36);
            this.buttonZamknij.Text = "Zamknij";
            this.buttonZamknij.Click += new EventHandler(this.buttonZamknij_Click);
            this.ClientSize = new Size(392, 226);
            this.Controls.AddRange(new Control[] { this.pictureBoxLogo, this.labelFolder, this.textBoxFolder, this.buttonFolder, this.groupBoxMiejsce, this.groupBoxUrzadzenie, this.buttonInstaluj, this.buttonZamknij });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Instalator Zalvolia";
            this.Load += new EventHandler(this.Form1_Load);
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Parametry.LoadParameters();
            this.textBoxFolder.Text = Parametry.SelectedPath;
            // SelectedType 1 selects Komputer and any other value selects USB; DeviceType 0
            // selects Desktop and any other value selects Win32 CE.
            this.radioButtonKomputer.Checked = Parametry.SelectedType == 1;
            this.radioButtonUSB.Checked = Parametry.SelectedType != 1;
            this.radioButtonDesktop.Checked = Parametry.DeviceType == 0;
            this.radioButtonWinCE.Checked = Parametry.DeviceType != 0;
        }

        /// <summary>
        /// Ustawienia z okna do Parametry i do pliku.
        /// </summary>
        private void Zapisz()
        {
            Parametry.SelectedPath = this.textBoxFolder.Text;
            // Written back as 1 or 2 and 0 or 1, which Form1_Load maps to the same buttons, so the
            // choices round-trip.
            Parametry.SelectedType = this.radioButtonKomputer.Checked ? 1 : 2;
            Parametry.DeviceType = this.radioButtonDesktop.Checked ? 0 : 1;
            Parametry.SaveParameters();
        }

        /// <summary>
        /// The folder box is read-only, so this dialog is the only way to change it from the
        /// window; Cancel keeps the previous path.
        /// </summary>
        private void buttonFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = this.textBoxFolder.Text;
            if (dialog.ShowDialog() == DialogResult.OK)
                this.textBoxFolder.Text = dialog.SelectedPath;
            dialog.Dispose();
        }

        /// <summary>
        /// Pakiet wybranego urządzenia z folderu instalatora, z folderem docelowym; okno czeka na
        /// jego zakończenie.
        /// </summary>
        public void Instaluj()
        {
            // Saving first makes the package choice and the argument below follow the current
            // window state rather than what was loaded.
            Zapisz();
            string pakiet = Application.StartupPath + "\\" + (Parametry.DeviceType == 0 ? "Zalvolia2_Desktop.exe" : "Zalvolia2_WinCE.exe");
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The path is quoted so spaces keep it one argument, and trailing backslashes are
                // trimmed so the argument does not end in a backslash followed by the closing
                // quote, e.g. C:\Zal\ is passed as "C:\Zal".
                new Runner(pakiet, "\"" + Parametry.SelectedPath.TrimEnd('\\') + "\"");
                MessageBox.Show("Instalacja zakończona.", this.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nie można uruchomić instalacji.\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after success or any caught exception, so the wait cursor is reset on both
            // paths.
            this.Cursor = Cursors.Default;
        }

        private void buttonInstaluj_Click(object sender, EventArgs e)
        {
            Instaluj();
        }

        private void buttonZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for Zamknij and for the title-bar close alike.
            Zapisz();
        }
    }
}
