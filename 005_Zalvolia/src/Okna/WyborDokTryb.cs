/*
 * Asks whether to start a new document or open the document list, then closes as a modal dialog.
 * Choosing "Nowy Dokument" returns OK with nowy set to true. Choosing the list returns OK with
 * nowy set to false. "Wróć" or Escape returns Cancel. The form and all three buttons share one key
 * handler, so Enter and Escape work whichever control has focus. The shared focus handlers
 * highlight whichever button is current.
 */
using Zalvolia.FullScreenComponents;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zalvolia.Okna
{
	public class WyborDokTryb : Form
	{
		/// <summary>
		/// True only after the new-document choice. The caller needs both this flag and
		/// DialogResult to tell the list choice from a cancel.
		/// </summary>
		public bool nowy;

		private IContainer components;

		private Button buttonAnuluj;

		private Button buttonNowyDokument;

		private Button buttonListaDokumentow;

		public WyborDokTryb()
		{
			new FormInitialization().Execute(this);
			this.InitializeComponent();
			this.nowy = false;
		}

		private void Dokumenty_Load(object sender, EventArgs e)
		{
			// On load the form is made full screen, and the cursor is reset and hidden.
			new SetControlToFullScreen().Execute(this);
			Cursor.Current = Cursors.Default;
			Cursor.Hide();
		}

		private void Dokumenty_Closing(object sender, CancelEventArgs e)
		{
		}

		private void buttonAnuluj_Click(object sender, EventArgs e)
		{
			this.nowy = false;
			base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			base.Close();
		}

		private void Dokumenty_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Escape cancels from any control. Handled stops the key from being processed further.
			if (e.KeyChar == '\u001b')
			{
				e.Handled = true;
				this.nowy = false;
				base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				base.Close();
			}
			// Enter runs the action of whichever button has focus, matching a click. If no button
			// is focused, nothing happens.
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
				if (this.buttonNowyDokument.Focused)
				{
					this.buttonNowyDokument_Click(null, null);
					return;
				}
				if (this.buttonListaDokumentow.Focused)
				{
					this.buttonListaDokumentow_Click(null, null);
					return;
				}
				if (this.buttonAnuluj.Focused)
				{
					this.nowy = false;
					base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
					base.Close();
				}
			}
		}

		private void buttonNowyDokument_Click(object sender, EventArgs e)
		{
			// Repaints and pumps pending messages so the screen updates before the dialog closes
			// and the caller starts its work.
			base.Refresh();
			Application.DoEvents();
			this.nowy = true;
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			base.Close();
		}

		private void buttonListaDokumentow_Click(object sender, EventArgs e)
		{
			base.Refresh();
			Application.DoEvents();
			this.nowy = false;
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
			base.Close();
		}

		/// <summary>
		/// Shared by all three buttons. It casts sender, so it must only be attached to Button
		/// controls. It shows focus as a bold font on a pale background.
		/// </summary>
		private void buttonGotFocus(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Font = new Font("Tahoma", 11f, FontStyle.Bold);
			button.BackColor = Color.PaleGoldenrod;
		}

		/// <summary>
		/// Restores the regular font and white background that InitializeComponent gives each
		/// button.
		/// </summary>
		private void buttonLostFocus(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.Font = new Font("Tahoma", 11f, FontStyle.Regular);
			button.BackColor = Color.White;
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
			this.buttonAnuluj = new Button();
			this.buttonNowyDokument = new Button();
			this.buttonListaDokumentow = new Button();
			base.SuspendLayout();
			this.buttonAnuluj.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.buttonAnuluj.BackColor = Color.White;
			this.buttonAnuluj.Font = new Font("Tahoma", 11f, FontStyle.Regular);
			this.buttonAnuluj.Location = new Point(3, 277);
			this.buttonAnuluj.Name = "buttonAnuluj";
			this.buttonAnuluj.Size = new Size(82, 41);
			this.buttonAnuluj.TabIndex = 2;
			this.buttonAnuluj.Text = "Wróć";
			this.buttonAnuluj.Click += new EventHandler(this.buttonAnuluj_Click);
			this.buttonAnuluj.GotFocus += new EventHandler(this.buttonGotFocus);
			this.buttonAnuluj.KeyPress += new KeyPressEventHandler(this.Dokumenty_KeyPress);
			this.buttonAnuluj.LostFocus += new EventHandler(this.buttonLostFocus);
			this.buttonNowyDokument.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
			this.buttonNowyDokument.BackColor = Color.White;
			this.buttonNowyDokument.Font = new Font("Tahoma", 11f, FontStyle.Regular);
			this.buttonNowyDokument.Location = new Point(44, 75);
			this.buttonNowyDokument.Name = "buttonNowyDokument";
			this.buttonNowyDokument.Size = new Size(152, 51);
			this.buttonNowyDokument.TabIndex = 0;
			this.buttonNowyDokument.Text = "Nowy Dokument";
			this.buttonNowyDokument.Click += new EventHandler(this.buttonNowyDokument_Click);
			this.buttonNowyDokument.GotFocus += new EventHandler(this.buttonGotFocus);
			this.buttonNowyDokument.KeyPress += new KeyPressEventHandler(this.Dokumenty_KeyPress);
			this.buttonNowyDokument.LostFocus += new EventHandler(this.buttonLostFocus);
			this.buttonListaDokumentow.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);
			this.buttonListaDokumentow.BackColor = Color.White;
			this.buttonListaDokumentow.Font = new Font("Tahoma", 11f, FontStyle.Regular);
			this.buttonListaDokumentow.Location = new Point(44, 165);
			this.buttonListaDokumentow.Name = "buttonListaDokumentow";
			this.buttonListaDokumentow.Size = new Size(152, 51);
			this.buttonListaDokumentow.TabIndex = 1;
			this.buttonListaDokumentow.Text = "Lista dokumentów";
			this.buttonListaDokumentow.Click += new EventHandler(this.buttonListaDokumentow_Click);
			this.buttonListaDokumentow.GotFocus += new EventHandler(this.buttonGotFocus);
			this.buttonListaDokumentow.KeyPress += new KeyPressEventHandler(this.Dokumenty_KeyPress);
			this.buttonListaDokumentow.LostFocus += new EventHandler(this.buttonLostFocus);
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.AutoScroll = true;
			this.BackColor = Color.FromArgb(192, 224, 255);
			base.ClientSize = new Size(240, 320);
			this.ControlBox = false;
			base.Controls.Add(this.buttonListaDokumentow);
			base.Controls.Add(this.buttonNowyDokument);
			base.Controls.Add(this.buttonAnuluj);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "WyborDokTryb";
			this.Text = "Form1";
			base.Load += new EventHandler(this.Dokumenty_Load);
			base.Closing += new CancelEventHandler(this.Dokumenty_Closing);
			base.KeyPress += new KeyPressEventHandler(this.Dokumenty_KeyPress);
			base.ResumeLayout(false);
		}
	}
}
