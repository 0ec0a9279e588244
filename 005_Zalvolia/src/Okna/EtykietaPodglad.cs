/*
 * Shows an approximate preview of a product label. Rysuj copies the barcode, name and price from
 * towar into three labels and shows or hides each one by its ET_ flag. It then picks a
 * whole-number scale so the label fits in a 240-pixel box and multiplies every ET_ size and offset
 * by it. The ET_ fields and towar must be set before Rysuj is called. The close button and the
 * Escape key only hide the control.
 */
using Zalvolia.FullScreenComponents;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalvolia.Okna
{
	public class EtykietaPodglad : UserControl
	{
		public bool ET_Barcode = true;

		public bool ET_Nazwa = true;

		public bool ET_Cena = true;

		public int ET_RodzajFonta;

		/// <summary>
		/// Label width and height in unscaled units. Rysuj multiplies them by wspolczynnik to get
		/// the preview panel's size in pixels.
		/// </summary>
		public int ET_Width = 50;

		public int ET_Height = 25;

		public int ET_Barcode_Top = 10;

		public int ET_Barcode_Left = 3;

		public int ET_Barcode_Size = 1;

		public int ET_Barcode_Height = 10;

		public int ET_Nazwa_Top = 10;

		public int ET_Nazwa_Left = 3;

		public int ET_Nazwa_Size = 1;

		public int ET_Cena_Top = 10;

		public int ET_Cena_Left = 3;

		public int ET_Cena_Size = 1;

		public int ET_Count = 1;

		public TowarClass towar = new TowarClass();

		/// <summary>
		/// Integer scale from label units to pixels. Rysuj recomputes it on each call.
		/// </summary>
		private int wspolczynnik = 1;

		/// <summary>
		/// Largest allowed pixel size for either side of the scaled panel. It matches the control's
		/// 240-pixel width.
		/// </summary>
		private int max_size = 240;

		private IContainer components;

		private Panel panel1;

		private Button button1;

		private Label label1;

		private Label label3;

		private Label label2;

		private PictureBox pictureBox1;

		private Label label4;

		public EtykietaPodglad()
		{
			InitializeComponent();
		}

		private void EtykietaPodglad_Click(object sender, EventArgs e)
		{
		}

		private void button1_Click(object sender, EventArgs e)
		{
			Hide();
		}

		public void Rysuj()
		{
			label1.Text = towar.Barcode;
			pictureBox1.Visible = ET_Barcode;
			label1.Visible = ET_Barcode;
			label2.Text = towar.Nazwa;
			label2.Visible = ET_Nazwa;
			label3.Text = towar.Cena1.ToString("#.00");
			label3.Visible = ET_Cena;
			// Finds the first multiplier that pushes either side past max_size and keeps the one
			// before it. For example, with 50×25 the loop reaches 250 > 240 at i=5, so the scale
			// is 4. If no i up to 19 overshoots, the earlier value stays.
			for (int i = 1; i < 20; i++)
			{
				if (this.ET_Height * i > this.max_size || this.ET_Width * i > this.max_size)
				{
					this.wspolczynnik = i - 1;
					break;
				}
			}
			// A side already over 240 breaks at i=1 and gives 0, so the scale is forced to at
			// least 1.
			if (this.wspolczynnik == 0)
			{
				this.wspolczynnik = 1;
			}
			this.panel1.Width = this.ET_Width * this.wspolczynnik;
			this.panel1.Height = this.ET_Height * this.wspolczynnik;
			// Centres the panel horizontally. For example, a 200-pixel-wide panel gets Left =
			// (240-200)/2 = 20.
			this.panel1.Left = (this.max_size - this.panel1.Width) / 2;
			this.pictureBox1.Left = this.ET_Barcode_Left * this.wspolczynnik;
			this.pictureBox1.Top = this.ET_Barcode_Top * this.wspolczynnik;
			this.pictureBox1.Height = this.ET_Barcode_Height * this.wspolczynnik;
			// Sizes 0–3 give 50%, 60%, 70% or 80% of the panel width. Any other value leaves the
			// width unchanged.
			if (this.ET_Barcode_Size == 0)
			{
				this.pictureBox1.Width = (int)(this.panel1.Width * 0.5);
			}
			if (this.ET_Barcode_Size == 1)
			{
				this.pictureBox1.Width = (int)(this.panel1.Width * 0.6);
			}
			if (this.ET_Barcode_Size == 2)
			{
				this.pictureBox1.Width = (int)(this.panel1.Width * 0.7);
			}
			if (this.ET_Barcode_Size == 3)
			{
				this.pictureBox1.Width = (int)(this.panel1.Width * 0.8);
			}
			this.label1.Left = (this.max_size - this.panel1.Width) / 2;
			this.label1.Top = this.pictureBox1.Bottom + 2;
			this.label2.Left = this.ET_Nazwa_Left * this.wspolczynnik;
			this.label2.Top = this.ET_Nazwa_Top * this.wspolczynnik;
			// Only sizes 0 and 1 set a font. Other values keep the current font.
			if (this.ET_Nazwa_Size == 0)
			{
				this.label2.Font = new Font("Tahoma", 10f, FontStyle.Regular);
			}
			if (this.ET_Nazwa_Size == 1)
			{
				this.label2.Font = new Font("Tahoma", 11f, FontStyle.Regular);
			}
			this.label3.Left = this.ET_Cena_Left * this.wspolczynnik;
			this.label3.Top = this.ET_Cena_Top * this.wspolczynnik;
			// Sizes up to 3 use 11 pt and larger sizes use 12 pt. Both are bold.
			if (this.ET_Cena_Size < 4)
			{
				this.label3.Font = new Font("Tahoma", 11f, FontStyle.Bold);
			}
			if (this.ET_Cena_Size > 3)
			{
				this.label3.Font = new Font("Tahoma", 12f, FontStyle.Bold);
			}
		}

		private void EtykietaPodglad_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Escape hides the preview through the same path as the close button.
			if (e.KeyChar == '\u001b')
			{
				this.button1_Click(null, null);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(EtykietaPodglad));
			this.panel1 = new Panel();
			this.pictureBox1 = new PictureBox();
			this.label3 = new Label();
			this.label2 = new Label();
			this.label1 = new Label();
			this.button1 = new Button();
			this.label4 = new Label();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
			this.panel1.BackColor = Color.White;
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new Point(0, 9);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(240, 240);
			this.pictureBox1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
			this.pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new Point(93, 20);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(100, 50);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.label3.Anchor = AnchorStyles.Bottom;
			this.label3.Font = new Font("Tahoma", 12f, FontStyle.Regular);
			this.label3.Location = new Point(37, 143);
			this.label3.Name = "label3";
			this.label3.Size = new Size(53, 20);
			this.label3.Text = "label3";
			this.label2.Anchor = AnchorStyles.Bottom;
			this.label2.Location = new Point(37, 93);
			this.label2.Name = "label2";
			this.label2.Size = new Size(172, 38);
			this.label2.Text = "label2";
			this.label1.Font = new Font("Tahoma", 7f, FontStyle.Regular);
			this.label1.Location = new Point(93, 73);
			this.label1.Name = "label1";
			this.label1.Size = new Size(100, 10);
			this.label1.Text = "label1";
			this.button1.Anchor = AnchorStyles.Bottom;
			this.button1.BackColor = Color.WhiteSmoke;
			this.button1.Location = new Point(84, 281);
			this.button1.Name = "button1";
			this.button1.Size = new Size(72, 36);
			this.button1.TabIndex = 1;
			this.button1.Text = "Zamknij";
			this.button1.Click += new EventHandler(this.button1_Click);
			this.label4.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.label4.Location = new Point(3, 255);
			this.label4.Name = "label4";
			this.label4.Size = new Size(234, 20);
			this.label4.Text = "Orientacyjny wygląd etykiety";
			this.label4.TextAlign = ContentAlignment.TopCenter;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.FromArgb(192, 224, 255);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.panel1);
			base.Name = "EtykietaPodglad";
			base.Size = new Size(240, 320);
			base.Click += new EventHandler(this.EtykietaPodglad_Click);
			base.KeyPress += new KeyPressEventHandler(this.EtykietaPodglad_KeyPress);
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
