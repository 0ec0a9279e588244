/*
 * Lists contractors from the local database, sorted by name, and lets the user pick one; the pick
 * is loaded into kon before the dialog closes with OK. Load fills the list with id and name and
 * preselects the first row, and both a double-click and the Wybierz button go through the same
 * handler.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using Zalvolia.FullScreenComponents;

namespace Zalvolia.Okna
{
    /// <summary>
    /// Wybór kontrahenta z tabeli kontrahenci; wybrany jest w kon.
    /// </summary>
    public class Kontrahenci : Form
    {
        /// <summary>
        /// Filled by Wczytaj_ID only when the user confirms, so callers should read it only after
        /// ShowDialog returns OK.
        /// </summary>
        public KontrahentClass kon = new KontrahentClass();
        public ListView lista;
        private Button buttonOK;
        private Button buttonAnuluj;

        public Kontrahenci()
        {
            new FormInitialization().Execute(this);
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lista = new ListView();
            this.buttonOK = new Button();
            this.buttonAnuluj = new Button();
            this.SuspendLayout();
            this.lista.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            this.lista.FullRowSelect = true;
            this.lista.Location = new Point(4, 4);
            this.lista.Size = new Size(232, 240);
            this.lista.View = View.Details;
            this.lista.Name = "lista";
            this.lista.Columns.Add("Id", 60, HorizontalAlignment.Left);
            this.lista.Columns.Add("Nazwa", 168, HorizontalAlignment.Left);
            this.lista.DoubleClick += new EventHandler(this.buttonOK_Click);
            this.buttonOK.Location = new Point(4, 252);
            this.buttonOK.Size = new Size(110, 30);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "Wybierz";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonAnuluj.Location = new Point(126, 252);
            this.buttonAnuluj.Size = new Size(110, 30);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.DialogResult = DialogResult.Cancel;
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.lista);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonAnuluj);
            this.Name = "Kontrahenci";
            this.Text = "Kontrahenci";
            this.Load += new EventHandler(this.Kontrahenci_Load);
            this.ResumeLayout(false);
        }

        private void Kontrahenci_Load(object sender, EventArgs e)
        {
            new SetControlToFullScreen().Execute(this);
            SqlCeCommand cmd = new SqlCeCommand("SELECT id_kontrahenta,nazwa FROM kontrahenci ORDER BY nazwa", Program.ConnectionCE);
            SqlCeDataReader czyt = cmd.ExecuteReader();
            while (czyt.Read())
            {
                // The id is read with GetString and becomes the item's Text, which buttonOK_Click
                // later passes to Wczytaj_ID.
                ListViewItem item = new ListViewItem(czyt.GetString(0));
                // A NULL name shows as an empty cell instead of reaching GetString.
                item.SubItems.Add(czyt.IsDBNull(1) ? "" : czyt.GetString(1));
                this.lista.Items.Add(item);
            }
            czyt.Close();
            cmd.Dispose();
            // With an empty table nothing is focused, so the OK handler returns without closing.
            if (this.lista.Items.Count > 0)
            {
                this.lista.Items[0].Selected = true;
                this.lista.Items[0].Focused = true;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.lista.FocusedItem == null) return;
            // If loading fails, DialogResult stays unset and the form stays open.
            if (!this.kon.Wczytaj_ID(this.lista.FocusedItem.Text)) return;
            this.DialogResult = DialogResult.OK;
        }
    }
}
