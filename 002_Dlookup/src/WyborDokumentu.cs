/*
 * Lets one document be picked from a single-select, full-row list. Double-click, the Wybierz
 * button and Enter (as AcceptButton) all reach one handler, which sets DialogResult to OK only
 * when a row is selected; Anuluj and Escape give Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dlookup
{
    /// <summary>
    /// Wybór dokumentu z pliku terminala, gdy jest w nim więcej niż jeden.
    /// </summary>
    public class WyborDokumentu : Form
    {
        /// <summary>
        /// The form adds no rows or columns itself; the list is public so it can be filled, and its
        /// selection read, from outside.
        /// </summary>
        public ListView lista;
        private Button buttonOK;
        private Button buttonAnuluj;

        public WyborDokumentu()
        {
            this.lista = new ListView();
            this.buttonOK = new Button();
            this.buttonAnuluj = new Button();
            this.SuspendLayout();
            this.lista.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lista.FullRowSelect = true;
            // Keeps the chosen row highlighted while focus is on the buttons.
            this.lista.HideSelection = false;
            this.lista.Location = new Point(8, 8);
            // With single selection, OK means exactly one selected item.
            this.lista.MultiSelect = false;
            this.lista.Size = new Size(616, 300);
            this.lista.View = View.Details;
            this.lista.DoubleClick += new EventHandler(this.buttonOK_Click);
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new Point(424, 318);
            this.buttonOK.Size = new Size(96, 28);
            this.buttonOK.Text = "Wybierz";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.buttonAnuluj.Location = new Point(528, 318);
            this.buttonAnuluj.Size = new Size(96, 28);
            this.buttonAnuluj.Text = "Anuluj";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new Size(632, 354);
            this.Controls.Add(this.lista);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonAnuluj);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Wybierz dokument";
            this.ResumeLayout(false);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing selected the handler returns, so the form stays open instead of closing
            // with OK and an empty selection.
            if (this.lista.SelectedItems.Count == 0) return;
            this.DialogResult = DialogResult.OK;
        }
    }
}
