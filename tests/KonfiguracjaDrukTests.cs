/*
 * Covers Zalvolia's document printout and the field layout editor DataStructure. Printing goes
 * through DokumentyLista to a pseudo-terminal made by socat, whose other end appends to a file
 * that the test reads back; this runs for both print scripts and several widths. The layout tests
 * drive DataStructure's private menu and button handlers and check what they store in the static
 * Parametry, including a save and load. The constructor seeds one WZ document with two positions,
 * and Dispose stops socat and puts back the print settings the tests change.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalvolia;
using Zalvolia.Okna;
using static Tests.Terminal005;

namespace Tests
{
    public class KonfiguracjaDrukTests : IDisposable
    {
        private Process socat;

        public KonfiguracjaDrukTests()
        {
            NowaBaza();
            // The '|' in the contractor name must print as a space, as WydrukDokumentuWKopiach
            // checks.
            Wykonaj("INSERT INTO dokumenty (numer,typ,data,nr_auto,kompletacja,nazwa_kontrahenta) VALUES ('WZ/9','WZ','2026-12-14 06:00:00',1,0,'Hurtownia|Alfa')");
            Wykonaj("INSERT INTO pozycje (id_dokumentu,barcode,nazwa,cena,ilosc,lp,ilosckompletacja) VALUES (1,'5901234123457','Mleko łaciate 1L',3.49,2,1,0)");
            Wykonaj("INSERT INTO pozycje (id_dokumentu,barcode,nazwa,cena,ilosc,lp,ilosckompletacja) VALUES (1,'4006381333931','Chleb',4.2,1,2,0)");
        }

        public void Dispose()
        {
            if (socat != null && !socat.HasExited)
                socat.Kill();
            Parametry.dok_skrypt = 0;
            Parametry.dok_szerokosc = 80;
            Parametry.dok_repeatQTY = 1;
            Parametry.dok_printEAN = true;
            Parametry.LabelsTemplatesCatalogName = "Szablony";
        }

        /// <summary>
        /// DokumentyLista's "Wydruk" with the dialog's values, printed to a pseudo-terminal;
        /// returns what the printer's end received.
        /// </summary>
        private string Drukuj(int skrypt, int kopie, int szerokosc, bool ean, out string[] dialogi)
        {
            // The printer's end of the pseudo-terminal: socat stores what arrives.
            string terminal = Path.Combine(Program.ApplicationPath, "ttyTerminal"), drukarka = Path.Combine(Program.ApplicationPath, "wydruk.txt");
            // -u copies one way, from the pty to the file; raw,echo=0 passes bytes unaltered, and
            // link= gives the pty a fixed path to use as the printer port.
            socat = Process.Start("socat", "-u pty,raw,echo=0,link=" + terminal + " OPEN:" + drukarka + ",creat,append");
            // Waits up to 50 × 100 ms for socat to create the link before the port is used.
            for (int i = 0; i < 50 && !File.Exists(terminal); i++)
                Thread.Sleep(100);

            Parametry.konf_drukarka_port = terminal;
            Parametry.dok_skrypt = skrypt;
            DokumentyLista lista = new DokumentyLista();
            lista.Show();
            dialogi = Dialogi(() => Wywolaj(lista, "pictureBoxPrint_Click"), f =>
            {
                DokPrintDlg dlg = f as DokPrintDlg;
                if (dlg != null)
                {
                    // The dialog is filled in as a user would, and OK accepts it and starts
                    // printing.
                    dlg.PrintRepeat = kopie;
                    dlg.dok_szerokosc = szerokosc;
                    dlg.PrintEan = ean;
                    dlg.DialogResult = DialogResult.OK;
                }
                else
                    f.Close();
            });
            lista.Dispose();
            // socat -u stays up: what was printed has arrived when the file stops growing.
            long dlugosc = -1;
            // The loop ends when the size is unchanged between two checks 200 ms apart, or after
            // 30 checks (about 6 s).
            for (int i = 0; i < 30 && File.Exists(drukarka) && new FileInfo(drukarka).Length != dlugosc; i++)
            {
                dlugosc = new FileInfo(drukarka).Length;
                Thread.Sleep(200);
            }
            // ASCII is enough here, since the printout carries Polish letters transliterated.
            return File.Exists(drukarka) ? File.ReadAllText(drukarka, Encoding.ASCII) : "";
        }

        private static int Ile(string tekst, string fragment)
        {
            // Counts non-overlapping occurrences by how much removing them shortens the text: in
            // 'abab', removing 'ab' drops 4 characters, and 4 / 2 = 2.
            return (tekst.Length - tekst.Replace(fragment, "").Length) / fragment.Length;
        }

        [Theory]
        [InlineData(0, 75)]
        [InlineData(0, 80)]
        [InlineData(0, 100)]
        [InlineData(1, 75)]
        [InlineData(1, 80)]
        [InlineData(1, 100)]
        public void WydrukDokumentuWKopiach(int skrypt, int szerokosc)
        {
            string[] dialogi;
            string wydruk = Drukuj(skrypt, 2, szerokosc, true, out dialogi);

            Assert.Equal(new[] { "DokPrintDlg" }, dialogi);
            // Script 0 ends each copy with PRINT and script 1 with ^XZ, the ZPL end-of-label
            // command, so two copies give two of each.
            Assert.Equal(2, Ile(wydruk, skrypt == 0 ? "PRINT\r\n" : "^XZ"));
            Assert.Equal(2, Ile(wydruk, "Dokument:WZ Nr:WZ/9"));
            Assert.Contains("Hurtownia Alfa", wydruk);
            // ł is printed as l.
            Assert.Contains("Mleko laciate", wydruk);
            Assert.Contains("5901234123457", wydruk);
            // The document total: 2 × 3.49 + 1 × 4.2 = 11.18.
            Assert.Contains("11.18", wydruk);
            Assert.DoesNotContain("<", wydruk);
            // The page width is the dialog's width times 8: 80 gives PAGE-WIDTH 640 or ^PW640.
            Assert.Equal(szerokosc * 8, int.Parse(wydruk.Split(new[] { skrypt == 0 ? "PAGE-WIDTH " : "^PW" }, StringSplitOptions.None)[1].Split('\r')[0]));
            // The dialog's choices are kept in Parametry for the next printout.
            Assert.Equal(2, Parametry.dok_repeatQTY);
            Assert.Equal(szerokosc, Parametry.dok_szerokosc);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void BrakSzablonuDajeKomunikat(int skrypt)
        {
            // With this template folder the printout stops at a message, and nothing reaches the
            // printer.
            Parametry.LabelsTemplatesCatalogName = "BrakSzablonow";
            string[] dialogi;
            string wydruk = Drukuj(skrypt, 1, 80, false, out dialogi);
            Assert.Equal(new[] { "DokPrintDlg", "MessageBoxForm" }, dialogi);
            Assert.Equal("", wydruk);
        }

        private static void Menu(DataStructure ds, string tekst)
        {
            // MenuItemClick tells fields apart by the menu item's text, so a new MenuItem with
            // that text is enough to add the field.
            ds.GetType().GetMethod("MenuItemClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(ds, new object[] { new MenuItem(tekst), EventArgs.Empty });
        }

        [Fact]
        public void UkladZapisanyWracaPoRestarcie()
        {
            Parametry.FormatTowary = "";
            Parametry.SQLQUERY_Towary = "SELECT kod FROM kartoteka";
            DataStructure ds = new DataStructure();
            ds.UstawPoczatkowe("T");
            // The SQL script is switched off.
            ((CheckBox)Pole(ds, "checkBox1")).Checked = false;
            // Fields are added as b, c, n; moving the third one (Nazwa) up gives b, n, c, saved as
            // 'bnc'.
            Menu(ds, "Kod kreskowy");
            Menu(ds, "Cena");
            Menu(ds, "Nazwa");
            ListBox pola = (ListBox)Pole(ds, "listBox1");
            pola.SelectedIndex = 2;
            Wywolaj(ds, "buttonWGore_Click");
            ((ComboBox)Pole(ds, "comboBox1")).Text = "[TAB]";
            Wywolaj(ds, "button1_Click");
            Assert.Equal("bnc", Parametry.FormatTowary);
            Assert.Equal("[TAB]", Parametry.SeparatorTowary);
            // With the SQL checkbox off, the stored query is cleared.
            Assert.Equal("", Parametry.SQLQUERY_Towary);

            Assert.True(Parametry.SaveParameters());
            Parametry.FormatTowary = Parametry.SeparatorTowary = "";
            // Saving and loading round-trips the layout and the separator through the parameter
            // store.
            Assert.True(Parametry.LoadParameters());
            Assert.Equal("bnc", Parametry.FormatTowary);
            Assert.Equal("[TAB]", Parametry.SeparatorTowary);
            // The default separator is put back for later tests.
            Parametry.SeparatorTowary = ";";
        }

        [Fact]
        public void SkryptSqlZPlikuWieluWierszy()
        {
            string plik = Path.Combine(Program.ApplicationPath, "towary.sql");
            File.WriteAllText(plik, "SELECT kod, nazwa\r\nFROM kartoteka\r\n");
            DataStructure ds = new DataStructure();
            ds.UstawPoczatkowe("T");
            // The file is chosen in the open dialog (Mono's: its name box and its open button).
            Dialogi(() => Wywolaj(ds, "GetQueryFromFile"), f =>
            {
                System.Reflection.BindingFlags prywatne = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // The window passed to the handler is Mono's dialog form; its private owner field
                // leads to the FileDialog, whose name box and open button are then driven.
                object dialog = f.GetType().GetField("owner", prywatne).GetValue(f);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", prywatne).GetValue(dialog)).Text = plik;
                ((Button)typeof(FileDialog).GetField("openSaveButton", prywatne).GetValue(dialog)).PerformClick();
            });
            // The two lines of the file are joined with a space into one query.
            Assert.Equal("SELECT kod, nazwa FROM kartoteka", ((TextBox)Pole(ds, "textBox1")).Text);
            ds.Dispose();
        }

        [Theory]
        [InlineData("D")]
        [InlineData("KO")]
        public void DlugosciPolIdaRazemZPolami(string uklad)
        {
            Parametry.FormatDokumenty = Parametry.FormatKompletOut = "db";
            Parametry.FormatDokumentyLength = Parametry.FormatKompletOutLength = "10;13";
            DataStructure ds = new DataStructure();
            ds.UstawPoczatkowe(uklad);
            ListBox pola = (ListBox)Pole(ds, "listBox1"), dlugosci = (ListBox)Pole(ds, "listBox2");
            // The length list must sit to the right of the field list.
            Assert.True(pola.Right <= dlugosci.Left);
            Menu(ds, "Nazwa");
            pola.SelectedIndex = 0;
            // From d, b plus the added n, moving d down gives b, d, n; removing n leaves lengths
            // 13, 10, still paired with b and d.
            Wywolaj(ds, "buttonWDol_Click");
            pola.SelectedIndex = 2;
            Wywolaj(ds, "buttonUsun_Click");
            Assert.Equal(new object[] { "13", "10" }, new System.Collections.ArrayList(dlugosci.Items).ToArray());
            // Two empty fields with equal lengths: the selected (second) one goes.
            Menu(ds, "Pole puste");
            pola.SelectedIndex = 2;
            // The new empty field e moves from third place to first, giving e, b, d, and a second
            // e is then appended as fourth.
            Wywolaj(ds, "buttonWGore_Click");
            Wywolaj(ds, "buttonWGore_Click");
            Menu(ds, "Pole puste");
            pola.SelectedIndex = 3;
            Wywolaj(ds, "buttonUsun_Click");
            Wywolaj(ds, "button1_Click");
            // An empty field's length is stored as '-', giving '-;13;10' next to 'ebd'.
            Assert.Equal("ebd", uklad == "D" ? Parametry.FormatDokumenty : Parametry.FormatKompletOut);
            Assert.Equal("-;13;10", uklad == "D" ? Parametry.FormatDokumentyLength : Parametry.FormatKompletOutLength);
            // The length strings are cleared for later tests.
            Parametry.FormatDokumentyLength = Parametry.FormatKompletOutLength = "";
        }

        [Fact]
        public void EdiWylaczaListePol()
        {
            Parametry.FormatDokumentyEDI = true;
            DataStructure ds = new DataStructure();
            ds.UstawPoczatkowe("D");
            // With EDI output on, the field list is disabled; calling UstawPoczatkowe again reads
            // the flag anew.
            Assert.False(((ListBox)Pole(ds, "listBox1")).Enabled);
            Parametry.FormatDokumentyEDI = false;
            ds.UstawPoczatkowe("D");
            Assert.True(((ListBox)Pole(ds, "listBox1")).Enabled);
        }
    }
}
