/*
 * Shows a modal prompt on a Windows CE device: a label with the caller's message and a text box
 * prefilled with a default value. OK copies the text into result and closes with DialogResult.OK,
 * while Cancel closes with DialogResult.Cancel. Escape and Enter act as Cancel and OK from the
 * text box, either button or the form. Tapping the picture box shows or hides the soft input
 * panel, and closing the form hides it again.
 */
namespace Zalvolia.Okna
{
    using Microsoft.WindowsCE.Forms;
    using Zalvolia.FullScreenComponents;
    using Zalvolia.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UstalDlugosc : Form
    {
        private IContainer components;
        private Button ANULUJ;
        private Button button2;
        private PictureBox pictureBox1;
        public Label label1;
        public TextBox textBox1;
        private InputPanel inputPanel1;
        /// <summary>
        /// Stays empty unless OK is used, so callers should check the dialog result before reading
        /// it.
        /// </summary>
        public string result;

        public UstalDlugosc()
            : this("Długość pola:", "")
        {
        }

        public UstalDlugosc(string napis_info, string wartosc_domyslna)
        {
            this.result = "";
            new FormInitialization().Execute(this);
            this.InitializeComponent();
            // Runs after InitializeComponent, so Fixed3D replaces the FixedDialog border set
            // there.
            this.ControlBox = true;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.WindowState = FormWindowState.Normal;
            // Replaces the designer's placeholder texts "prompt" and "textBox1".
            this.label1.Text = napis_info;
            this.textBox1.Text = wartosc_domyslna;
        }

        private void ANULUJ_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.result = this.textBox1.Text;
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            // The click handlers ignore their arguments, so passing null is enough.
            if (e.KeyChar == '\x001b')
            {
                this.ANULUJ_Click(null, null);
            }
            if (e.KeyChar == '\r')
            {
                this.button2_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ANULUJ = new Button();
            this.button2 = new Button();
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.inputPanel1 = new InputPanel();
            base.SuspendLayout();
            this.ANULUJ.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ANULUJ.BackColor = Color.White;
            this.ANULUJ.Location = new Point(6, 240);
            this.ANULUJ.Name = "aNULUJ";
            this.ANULUJ.Size = new Size(72, 32);
            this.ANULUJ.TabIndex = 0;
            this.ANULUJ.Text = "Anuluj";
            this.ANULUJ.Click += new EventHandler(this.ANULUJ_Click);
            this.ANULUJ.KeyPress += new KeyPressEventHandler(this.KeyPressed);
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.BackColor = Color.White;
            this.button2.Location = new Point(161, 240);
            this.button2.Name = "button2";
            this.button2.Size = new Size(72, 32);
            this.button2.TabIndex = 1;
            this.button2.Text = "OK";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button2.KeyPress += new KeyPressEventHandler(this.KeyPressed);
            this.pictureBox1.Anchor = AnchorStyles.Bottom;
            this.pictureBox1.Location = new Point(95, 240);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.Font = new Font("Tahoma", 9f, FontStyle.Regular);
            this.label1.Location = new Point(6, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(228, 52);
            this.label1.Text = "prompt";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.textBox1.Location = new Point(5, 77);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(228, 26);
            this.textBox1.TabIndex = 5;
            this.textBox1.Text = "textBox1";
            this.textBox1.KeyPress += new KeyPressEventHandler(this.KeyPressed);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(223, 223, 223);
            this.ClientSize = new Size(238, 295);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.ANULUJ);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Location = new Point(10, 60);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "InputBox";
            base.Load += new EventHandler(this.UstalDlugosc_Load);
            base.Closing += new CancelEventHandler(this.UstalDlugosc_Closing);
            base.KeyPress += new KeyPressEventHandler(this.KeyPressed);
            base.ResumeLayout(false);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                // When the keyboard opens, the text is selected so that typing replaces the
                // default value.
                this.inputPanel1.Enabled = !this.inputPanel1.Enabled;
                if (this.inputPanel1.Enabled)
                {
                    this.textBox1.Focus();
                    this.textBox1.SelectAll();
                }
            }
            catch
            {
            }
        }

        private void UstalDlugosc_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Closes the soft keyboard so it does not stay on screen after the dialog is gone.
                this.inputPanel1.Enabled = false;
            }
            catch
            {
            }
        }

        private void UstalDlugosc_Load(object sender, EventArgs e)
        {
            new SetControlToFullScreen().Execute(this);
            this.pictureBox1.Image = Resources.klawiatura_223_223_223;
            // Selecting all lets the first keystroke overwrite the prefilled value.
            this.textBox1.Focus();
            this.textBox1.SelectAll();
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
        }
    }
}
