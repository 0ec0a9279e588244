/*
 * Generic single-choice dialog: the caller fills listBox1.Items before showing it and reads
 * listBox1.Text after OK, with the label showing napis or "Wybierz:" when napis is empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalvolia.FullScreenComponents;

namespace Zalvolia.Okna
{
    /// <summary>
    /// Wybór jednej pozycji z listy (np. pliku na serwerze FTP); wybrana jest w listBox1.Text.
    /// </summary>
    public class WyborText : Form
    {
        public ListBox listBox1;
        private Label label1;
        private Button buttonOK;
        private Button buttonAnuluj;

        public WyborText(string napis)
        {
            new FormInitialization().Execute(this);
            this.InitializeComponent();
            this.label1.Text = napis == "" ? "Wybierz:" : napis;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.listBox1 = new ListBox();
            this.buttonOK = new Button();
            this.buttonAnuluj = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(4, 4);
            this.label1.Size = new Size(232, 18);
            this.label1.Name = "label1";
            this.listBox1.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.listBox1.Location = new Point(4, 24);
            this.listBox1.Size = new Size(232, 220);
            this.listBox1.Name = "listBox1";
            this.listBox1.DoubleClick += new EventHandler(this.buttonOK_Click);
            this.buttonOK.Location = new Point(4, 252);
            this.buttonOK.Size = new Size(110, 30);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonAnuluj.Location = new Point(126, 252);
            this.buttonAnuluj.Size = new Size(110, 30);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonAnuluj);
            this.Name = "WyborText";
            this.Text = "Wybór";
            this.Load += new EventHandler(this.WyborText_Load);
            this.ResumeLayout(false);
        }

        private void WyborText_Load(object sender, EventArgs e)
        {
            new SetControlToFullScreen().Execute(this);
            // The first item is preselected only when the caller has not already chosen one.
            if (this.listBox1.Items.Count > 0 && this.listBox1.SelectedIndex < 0)
                this.listBox1.SelectedIndex = 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no selection, OK and double-click do nothing, so an OK result always comes with
            // a selected item.
            if (this.listBox1.SelectedIndex < 0) return;
            this.DialogResult = DialogResult.OK;
        }
    }
}
