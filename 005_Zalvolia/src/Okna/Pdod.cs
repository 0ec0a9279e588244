/*
 * Lets the user enter two extra field values and stores them into the assigned pozycja object. The
 * host is notified through the parameterless SaveCommand and ReturnCommand events. Saving copies
 * both text boxes into pozycja, calls UpdateDodatkowe, and only then raises SaveCommand. Skipping
 * raises only ReturnCommand and writes nothing. Pressing Enter moves focus forward through the
 * controls, and Enter on a button runs that button's click. The ShowIt flag lets the host ask for
 * initial focus on the next repaint.
 */
namespace Zalvolia.Okna
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Microsoft.WindowsCE.Forms;

    public class Pdod : UserControl
    {
        /// <summary>
        /// Backing delegate for SaveCommand; it stays null until a handler subscribes, which is why
        /// the invoke helper checks it.
        /// </summary>
        private ButtonClickedHandler saveCommand;

        private ButtonClickedHandler returnCommand;
        /// <summary>
        /// One-shot request read by Pdod_Paint: set it to true and the next repaint focuses the
        /// first usable text box, then clears it so later repaints leave focus alone.
        /// </summary>
        public bool ShowIt = false;
        /// <summary>
        /// Must be assigned before the save button is used, because button2_Click writes into it
        /// without a null check.
        /// </summary>
        public PozycjaClass pozycja;

        private IContainer components = null;
        private Label label3;
        public TextBox textBox2;
        public TextBox textBox1;
        public Label label2;
        public Label label1;
        private Button button2;
        private Button button1;
        private PictureBox pictureBox1;
        private InputPanel inputPanel1;

        /// <summary>
        /// Synchronized accessors lock on this instance, so concurrent subscribe and unsubscribe
        /// calls cannot lose a handler.
        /// </summary>
        public event ButtonClickedHandler SaveCommand
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.saveCommand += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.saveCommand -= value;
            }
        }

        public event ButtonClickedHandler ReturnCommand
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.returnCommand += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.returnCommand -= value;
            }
        }

        public Pdod()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Types are compared exactly, so subclasses of Button or TextBox get no highlight; a text
        /// box selects all its text so new typed or scanned input replaces the old value.
        /// </summary>
        private void ControlsGotFocus(object sender, EventArgs e)
        {
            Control n = (Control)sender;
            if (n.GetType() == typeof(Button))
            {
                n.ForeColor = Color.Red;
            }
            if (n.GetType() == typeof(TextBox))
            {
                n.BackColor = Color.LightGreen;
                if (n.Name == this.textBox1.Name)
                {
                    this.textBox1.SelectAll();
                }
                if (n.Name == this.textBox2.Name)
                {
                    this.textBox2.SelectAll();
                }
            }
            if (n.GetType() == typeof(NumericUpDown))
            {
                n.BackColor = Color.LightGreen;
            }
        }

        /// <summary>
        /// Enter goes to the next tab stop without wrapping; with TabIndex 5, 7, 8 and 10, focus
        /// moves textBox1, then textBox2, then button2 (save), then button1.
        /// </summary>
        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                base.SelectNextControl(this.textBox2, true, true, false, false);
            }
        }

        /// <summary>
        /// Restores the default colours set on focus, for buttons and text boxes only.
        /// </summary>
        private void ControlsLostFocus(object sender, EventArgs e)
        {
            Control n = (Control)sender;
            if (n.GetType() == typeof(Button))
            {
                n.ForeColor = Color.Black;
            }
            if (n.GetType() == typeof(TextBox))
            {
                n.BackColor = Color.White;
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                base.SelectNextControl(this.textBox1, true, true, false, false);
            }
        }

        /// <summary>
        /// The order matters: pozycja is filled and updated before SaveCommand fires, so
        /// subscribers see the new values.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.pozycja.Pole01 = this.textBox1.Text;
            this.pozycja.Pole02 = this.textBox2.Text;
            this.pozycja.UpdateDodatkowe();
            this.InvokeSaveCommandEvent();
        }

        /// <summary>
        /// Enter on the focused button calls the click handler directly; the null arguments are
        /// safe because the handler never reads them.
        /// </summary>
        private void button2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.button2_Click(null, null);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.InvokeReturnCommandEvent();
        }

        private void button1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.button1_Click(null, null);
            }
        }

        /// <summary>
        /// Tapping the image toggles the on-screen input panel on and off.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.inputPanel1.Enabled = !this.inputPanel1.Enabled;
        }

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        private void InvokeSaveCommandEvent()
        {
            if (this.saveCommand != null)
            {
                this.saveCommand();
            }
        }

        private void InvokeReturnCommandEvent()
        {
            if (this.returnCommand != null)
            {
                this.returnCommand();
            }
        }

        /// <summary>
        /// Prefers textBox1 and falls back to textBox2 when textBox1 is disabled or hidden; the
        /// flag is cleared even if neither box can take focus.
        /// </summary>
        private void Pdod_Paint(object sender, PaintEventArgs e)
        {
            if (this.ShowIt)
            {
                if (this.textBox1.Enabled && this.textBox1.Visible)
                {
                    this.textBox1.Focus();
                }
                else if (this.textBox2.Enabled && this.textBox2.Visible)
                {
                    this.textBox2.Focus();
                }
                this.ShowIt = false;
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

        /// <summary>
        /// Tab indexes fixed here set the Enter navigation order used by the KeyPress handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Pdod));
            this.label3 = new Label();
            this.textBox2 = new TextBox();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.button2 = new Button();
            this.button1 = new Button();
            this.pictureBox1 = new PictureBox();
            this.inputPanel1 = new InputPanel();
            base.SuspendLayout();
            this.label3.Location = new Point(4, 13);
            this.label3.Name = "label3";
            this.label3.Size = new Size(217, 35);
            this.label3.Text = "Wpisz lub zeskanuj zawartość pól dodatkowych:";
            this.label3.TextAlign = ContentAlignment.TopCenter;
            this.textBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox2.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.textBox2.Location = new Point(21, 174);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(185, 24);
            this.textBox2.TabIndex = 7;
            this.textBox2.GotFocus += new EventHandler(ControlsGotFocus);
            this.textBox2.KeyPress += new KeyPressEventHandler(textBox2_KeyPress);
            this.textBox2.LostFocus += new EventHandler(ControlsLostFocus);
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.textBox1.Location = new Point(21, 92);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(185, 24);
            this.textBox1.TabIndex = 5;
            this.textBox1.GotFocus += new EventHandler(ControlsGotFocus);
            this.textBox1.KeyPress += new KeyPressEventHandler(textBox1_KeyPress);
            this.textBox1.LostFocus += new EventHandler(ControlsLostFocus);
            this.label2.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.label2.Location = new Point(21, 151);
            this.label2.Name = "label2";
            this.label2.Size = new Size(200, 20);
            this.label2.Text = "Pole 02";
            this.label1.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.label1.Location = new Point(21, 69);
            this.label1.Name = "label1";
            this.label1.Size = new Size(200, 20);
            this.label1.Text = "Pole 01";
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.BackColor = Color.WhiteSmoke;
            this.button2.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.button2.Location = new Point(155, 279);
            this.button2.Name = "button2";
            this.button2.Size = new Size(80, 36);
            this.button2.TabIndex = 8;
            this.button2.Text = "Zapisz";
            this.button2.Click += new EventHandler(button2_Click);
            this.button2.GotFocus += new EventHandler(ControlsGotFocus);
            this.button2.KeyPress += new KeyPressEventHandler(button2_KeyPress);
            this.button2.LostFocus += new EventHandler(ControlsLostFocus);
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button1.BackColor = Color.WhiteSmoke;
            this.button1.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.button1.Location = new Point(4, 279);
            this.button1.Name = "button1";
            this.button1.Size = new Size(83, 36);
            this.button1.TabIndex = 10;
            this.button1.Text = "Pomiń";
            this.button1.Click += new EventHandler(button1_Click);
            this.button1.GotFocus += new EventHandler(ControlsGotFocus);
            this.button1.KeyPress += new KeyPressEventHandler(button1_KeyPress);
            this.button1.LostFocus += new EventHandler(ControlsLostFocus);
            this.pictureBox1.Anchor = AnchorStyles.Bottom;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(95, 279);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(53, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new EventHandler(pictureBox1_Click);
            base.AutoScaleDimensions = new SizeF(96F, 96F);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.BackColor = Color.FromArgb(192, 224, 255);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.textBox2);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.pictureBox1);
            base.Name = "Pdod";
            base.Size = new Size(238, 318);
            base.Paint += new PaintEventHandler(Pdod_Paint);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Handlers take no arguments, so subscribers read the result from public members such as
        /// pozycja.
        /// </summary>
        public delegate void ButtonClickedHandler();
    }
}
