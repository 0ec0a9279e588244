/*
 * Main window run by Application.Run; each button opens a modal dialog, disposes it once it
 * closes, and control then returns here. Documents first asks WyborDokTryb whether to create a new
 * document or browse the list. A new document is created, reloaded from the database, and then
 * opened for item entry. Configuration asks for a data layout code, opens the layout editor for
 * it, and saves the parameters only when the editor returns OK. Koniec closes this form, which
 * ends the program's message loop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zalvolia.FullScreenComponents;

namespace Zalvolia.Okna
{
    /// <summary>
    /// Okno główne: dokumenty, transmisja, konfiguracja układów danych, koniec.
    /// </summary>
    public class MenuGlowne : Form
    {
        private Label labelTytul;
        private Button buttonDokumenty;
        private Button buttonTransmisja;
        private Button buttonKonfiguracja;
        private Button buttonKoniec;

        public MenuGlowne()
        {
            new FormInitialization().Execute(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds a uniformly styled 200x40 button at x=20 and wires its click. Here y is the top
        /// edge, so buttons at 50, 100 and 150 leave 10-pixel gaps (50+40=90), and Koniec at 230
        /// sits 40 pixels below Konfiguracja.
        /// </summary>
        private Button Przycisk(string tekst, int y, EventHandler klik)
        {
            Button b = new Button();
            b.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            b.Location = new Point(20, y);
            b.Size = new Size(200, 40);
            b.Text = tekst;
            b.Click += klik;
            return b;
        }

        private void InitializeComponent()
        {
            this.labelTytul = new Label();
            this.buttonDokumenty = Przycisk("Dokumenty", 50, new EventHandler(this.buttonDokumenty_Click));
            this.buttonTransmisja = Przycisk("Transmisja", 100, new EventHandler(this.buttonTransmisja_Click));
            this.buttonKonfiguracja = Przycisk("Konfiguracja", 150, new EventHandler(this.buttonKonfiguracja_Click));
            this.buttonKoniec = Przycisk("Koniec", 230, new EventHandler(this.buttonKoniec_Click));
            this.SuspendLayout();
            this.labelTytul.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.labelTytul.Location = new Point(4, 8);
            this.labelTytul.Size = new Size(232, 28);
            this.labelTytul.TextAlign = ContentAlignment.TopCenter;
            this.labelTytul.Text = "Zalvolia";
            this.ClientSize = new Size(240, 294);
            this.Controls.AddRange(new Control[] { this.labelTytul, this.buttonDokumenty, this.buttonTransmisja, this.buttonKonfiguracja, this.buttonKoniec });
            this.Name = "MenuGlowne";
            this.Text = "Zalvolia";
            this.Load += new EventHandler(this.MenuGlowne_Load);
            this.ResumeLayout(false);
        }

        private void MenuGlowne_Load(object sender, EventArgs e)
        {
            new SetControlToFullScreen().Execute(this);
        }

        private void buttonDokumenty_Click(object sender, EventArgs e)
        {
            WyborDokTryb tryb = new WyborDokTryb();
            DialogResult wynik = tryb.ShowDialog();
            // The mode flag is copied out before the dialog is disposed; any result other than OK
            // cancels the whole flow.
            bool nowy = tryb.nowy;
            tryb.Dispose();
            if (wynik != DialogResult.OK) return;
            if (nowy)
            {
                DokumentyNowy okno = new DokumentyNowy();
                if (okno.ShowDialog() == DialogResult.OK)
                {
                    DokumentClass dokument = new DokumentClass();
                    // Items are entered only if the document made by DokumentyNowy can be reloaded
                    // from utworzonydokument; otherwise the flow ends without a message.
                    if (dokument.WczytajZBazy(okno.utworzonydokument))
                    {
                        DodajPozycje pozycje = new DodajPozycje(dokument);
                        pozycje.ShowDialog();
                        pozycje.Dispose();
                    }
                }
                okno.Dispose();
            }
            else
            {
                DokumentyLista lista = new DokumentyLista();
                lista.ShowDialog();
                lista.Dispose();
            }
        }

        private void buttonTransmisja_Click(object sender, EventArgs e)
        {
            Transmisja okno = new Transmisja();
            okno.ShowDialog();
            okno.Dispose();
        }

        private void buttonKonfiguracja_Click(object sender, EventArgs e)
        {
            WyborText wybor = new WyborText("Układ danych:");
            wybor.listBox1.Items.AddRange(new object[] { "D", "T", "KI", "KO", "K" });
            if (wybor.ShowDialog() == DialogResult.OK)
            {
                DataStructure ds = new DataStructure();
                // A connection string is built from the parameters only when a SQL Server name is
                // set; otherwise connection_string keeps whatever DataStructure gives it.
                if (Parametry.SQL_Server != "")
                    ds.connection_string = Transmisja.GetConnectionStringFromParams();
                // The chosen code (D, T, KI, KO or K) is taken from listBox1.Text, and WyborText
                // returns OK only when a row is selected.
                ds.UstawPoczatkowe(wybor.listBox1.Text);
                if (ds.ShowDialog() == DialogResult.OK)
                    Parametry.SaveParameters();
                ds.Dispose();
            }
            wybor.Dispose();
        }

        private void buttonKoniec_Click(object sender, EventArgs e)
        {
            // Closing the main form ends Application.Run in Main, after which Main closes the
            // database connection.
            this.Close();
        }
    }
}
