/*
 * A full-screen dialog for choosing a contractor. Szukaj opens a Kontrahenci dialog. When that
 * dialog returns OK, its kon is copied here, its Nazwa is shown and the hidden OK button appears.
 * OK closes this form with DialogResult.OK. Pomiń, Escape and the hidden Wróć button close it with
 * Cancel. After OK, the caller reads the public kon field.
 */
namespace Zalvolia.Okna
{
    using FullScreenComponents;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class WyborKontrahent : Form
    {
        private IContainer components = null;
        private Button buttonAnuluj;
        private Button buttonWybierz;
        private Button buttonPomin;
        private Label label1;
        private Label label2;
        private Button buttonOK;
        /// <summary>
        /// Starts as a new empty instance, so callers get a non-null object even after Cancel; it
        /// is replaced only when a search returns OK.
        /// </summary>
        public KontrahentClass kon = new KontrahentClass();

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
            this.buttonAnuluj = new Button();
            this.buttonWybierz = new Button();
            this.buttonPomin = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.buttonOK = new Button();
            base.SuspendLayout();
            this.buttonAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonAnuluj.BackColor = Color.White;
            this.buttonAnuluj.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.buttonAnuluj.Location = new Point(3, 276);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new Size(75, 41);
            this.buttonAnuluj.TabIndex = 3;
            this.buttonAnuluj.Text = "Wróć";
            this.buttonAnuluj.Visible = false;
            this.buttonAnuluj.Click += new EventHandler(buttonAnuluj_Click);
            this.buttonAnuluj.GotFocus += new EventHandler(buttonGotFocus);
            this.buttonAnuluj.KeyPress += new KeyPressEventHandler(Dokumenty_KeyPress);
            this.buttonAnuluj.LostFocus += new EventHandler(buttonLostFocus);
            this.buttonWybierz.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonWybierz.BackColor = Color.White;
            this.buttonWybierz.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.buttonWybierz.Location = new Point(44, 56);
            this.buttonWybierz.Name = "buttonWybierz";
            this.buttonWybierz.Size = new Size(152, 51);
            this.buttonWybierz.TabIndex = 0;
            this.buttonWybierz.Text = "Szukaj";
            this.buttonWybierz.Click += new EventHandler(buttonWybierz_Click);
            this.buttonWybierz.GotFocus += new EventHandler(buttonGotFocus);
            this.buttonWybierz.KeyPress += new KeyPressEventHandler(Dokumenty_KeyPress);
            this.buttonWybierz.LostFocus += new EventHandler(buttonLostFocus);
            this.buttonPomin.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonPomin.BackColor = Color.White;
            this.buttonPomin.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.buttonPomin.Location = new Point(44, 119);
            this.buttonPomin.Name = "buttonPomin";
            this.buttonPomin.Size = new Size(152, 51);
            this.buttonPomin.TabIndex = 1;
            this.buttonPomin.Text = "Pomiń";
            this.buttonPomin.Click += new EventHandler(buttonPomin_Click);
            this.buttonPomin.GotFocus += new EventHandler(buttonGotFocus);
            this.buttonPomin.KeyPress += new KeyPressEventHandler(Dokumenty_KeyPress);
            this.buttonPomin.LostFocus += new EventHandler(buttonLostFocus);
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.BackColor = Color.White;
            this.label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label1.Location = new Point(9, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(223, 20);
            this.label1.Text = "Wybór kontrahenta";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label2.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.label2.Location = new Point(2, 211);
            this.label2.Name = "label2";
            this.label2.Size = new Size(235, 46);
            this.label2.Text = "label2";
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.BackColor = Color.White;
            this.buttonOK.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.buttonOK.Location = new Point(163, 276);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 41);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.Visible = false;
            this.buttonOK.Click += new EventHandler(buttonOK_Click);
            this.buttonOK.GotFocus += new EventHandler(buttonGotFocus);
            this.buttonOK.KeyPress += new KeyPressEventHandler(Dokumenty_KeyPress);
            this.buttonOK.LostFocus += new EventHandler(buttonLostFocus);
            base.AutoScaleDimensions = new SizeF(96F, 96F);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            base.BackColor = Color.FromArgb(192, 224, 255);
            this.ClientSize = new Size(240, 320);
            this.ControlBox = false;
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.buttonPomin);
            base.Controls.Add(this.buttonWybierz);
            base.Controls.Add(this.buttonAnuluj);
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "WyborKontrahent";
            this.Text = "Form1";
            base.Load += new EventHandler(Dokumenty_Load);
            base.Closing += new CancelEventHandler(Dokumenty_Closing);
            base.KeyPress += new KeyPressEventHandler(Dokumenty_KeyPress);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// FormInitialization runs on the form before its controls are created; the full-screen
        /// step comes later, in Load.
        /// </summary>
        public WyborKontrahent()
        {
            new Zalvolia.FullScreenComponents.FormInitialization().Execute(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Clears the designer placeholder text so no name shows until a contractor is chosen, and
        /// hides the cursor.
        /// </summary>
        private void Dokumenty_Load(object sender, EventArgs e)
        {
            new SetControlToFullScreen().Execute(this);
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            this.label2.Text = "";
        }

        private void Dokumenty_Closing(object sender, CancelEventArgs e)
        {
        }

        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Wired to the form and every button. Escape cancels. Enter is marked handled and acts on
        /// whichever button has focus. OK can only be reached after a selection, because buttonOK
        /// stays hidden until then.
        /// </summary>
        private void Dokumenty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\x001b')
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
            }
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                if (this.buttonOK.Focused)
                {
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
                else if (this.buttonPomin.Focused)
                {
                    base.DialogResult = DialogResult.Cancel;
                    base.Close();
                }
                else if (this.buttonWybierz.Focused)
                {
                    this.buttonWybierz_Click(null, null);
                }
                else if (this.buttonAnuluj.Focused)
                {
                    base.DialogResult = DialogResult.Cancel;
                    base.Close();
                }
            }
        }

        private void buttonPomin_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Focus shows as bold text on a pale background; LostFocus restores the regular font and
        /// white background.
        /// </summary>
        private void buttonGotFocus(object sender, EventArgs e)
        {
            Button n = (Button)sender;
            n.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            n.BackColor = Color.PaleGoldenrod;
        }

        private void buttonLostFocus(object sender, EventArgs e)
        {
            Button n = (Button)sender;
            n.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            n.BackColor = Color.White;
        }

        /// <summary>
        /// If the search dialog is cancelled, kon, the label and the OK button stay as they were;
        /// the dialog is disposed either way.
        /// </summary>
        private void buttonWybierz_Click(object sender, EventArgs e)
        {
            Kontrahenci n = new Kontrahenci();
            if (n.ShowDialog() == DialogResult.OK)
            {
                this.kon = n.kon;
                this.label2.Text = this.kon.Nazwa;
                this.buttonOK.Visible = true;
            }
            n.Dispose();
        }
    }
}
