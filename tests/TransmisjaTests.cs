/*
 * Runs the terminal's transmission jobs against PeerPC.exe over TCP and against the FTP folder
 * named by ZALVOLIA_FTP_DIR on port 2121. The constructor gives each test a fresh database and
 * sets the static transmission parameters and file formats. It also empties the FTP folder, so no
 * file from an earlier test is imported. Each test puts a file where the chosen medium can reach
 * it, clicks a handler on the Transmisja or DokumentyLista window with Dialogi closing the
 * dialogs, and then checks the database or the file that was received. Dispose kills any peer
 * still running and resets the separators.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Zalvolia;
using Zalvolia.Okna;
using static Tests.Terminal005;

namespace Tests
{
    /// <summary>
    /// 005's transmission jobs against the PC peer stand-in (stubs/PeerPC) and the FTP server that
    /// tests/run starts (ZALVOLIA_FTP_DIR, port 2121).
    /// </summary>
    public class TransmisjaTests : IDisposable
    {
        /// <summary>
        /// Files are written and read in code page 1250, so Polish letters such as "ł" and "Ą" are
        /// kept.
        /// </summary>
        private static readonly Encoding cp1250 = Encoding.GetEncoding(1250);
        private readonly string katalog;
        private readonly string ftp = Environment.GetEnvironmentVariable("ZALVOLIA_FTP_DIR");
        /// <summary>
        /// Set by Peer only in tests that use the PC link; otherwise it stays null.
        /// </summary>
        private Process peer;

        public TransmisjaTests()
        {
            katalog = NowaBaza();
            Parametry.TransmisjaDefaultPort = 18081;
            Parametry.TransmisjaUserHost = "127.0.0.1";
            Parametry.TransmisjaUSB = false;
            Parametry.TransmisjaDefaultPC = true;
            Parametry.FTPHost = "127.0.0.1";
            Parametry.FTPPort = 2121;
            Parametry.FTPUser = "anonymous";
            Parametry.FTPSNameMethod = 0;
            Parametry.FTPRNameMethod = 0;
            Parametry.FormatTowary = "bngs";
            Parametry.SeparatorTowary = ";";
            Parametry.FormatKontrahenci = "zqxy";
            Parametry.FormatKompletIn = "dbnIg";
            Parametry.FormatKompletOut = "dbiI";
            Parametry.FormatDokumenty = "dbni";
            Parametry.FormatDokumentyEDI = false;
            Parametry.DeleteAfterTransmission = false;
            // An empty SubWersja is the default that the INTEGRA test changes.
            Program.SubWersja = "";
            foreach (string f in Directory.GetFiles(ftp))
                File.Delete(f);
        }

        public void Dispose()
        {
            if (peer != null && !peer.HasExited)
                peer.Kill();
            // Two tests change separators, which are static, so they are reset after every test.
            Parametry.SeparatorTowary = Parametry.SeparatorDokumenty = ";";
        }

        /// <summary>
        /// The PC side: "send" offers plik to the terminal, "receive" stores what it sends.
        /// </summary>
        private void Peer(string tryb, string plik)
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(TransmisjaTests).Assembly.Location), "PeerPC.exe");
            // The arguments are the mode, the terminal's port (18081) and the quoted file path.
            peer = Process.Start(new ProcessStartInfo("mono", exe + " " + tryb + " " + Parametry.TransmisjaDefaultPort + " \"" + plik + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Waits for "listening", so the terminal does not connect before the peer accepts
            // connections.
            Assert.Equal("listening", peer.StandardOutput.ReadLine());
        }

        private string Plik(string nazwa, string tresc)
        {
            // A GUID prefix keeps temp files unique while the name still ends in the expected file
            // name.
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + nazwa);
            File.WriteAllText(p, tresc, cp1250);
            return p;
        }

        /// <summary>
        /// The file offered by the chosen medium: to the peer or into the FTP folder.
        /// </summary>
        private void Udostepnij(string medium, string nazwa, string tresc)
        {
            if (medium == "Host")
                Peer("send", Plik(nazwa, tresc));
            else
                File.WriteAllText(Path.Combine(ftp, nazwa), tresc, cp1250);
        }

        private string[] Kliknij(Form okno, string medium, string przycisk)
        {
            ((RadioButton)Pole(okno, medium == "Host" ? "radioButton1" : "radioButton2")).Checked = true;
            return Dialogi(() => Wywolaj(okno, przycisk), f => f.Close());
        }

        private Transmisja Okno()
        {
            Transmisja okno = new Transmisja();
            okno.Show();
            return okno;
        }

        [Theory]
        [InlineData("Host")]
        [InlineData("FTP")]
        public void ImportTowarow(string medium)
        {
            // The middle line has a 31-character barcode; the result of two rows and one message
            // box shows that line is skipped.
            Udostepnij(medium, "towary.txt", "5901234123457;Mleko łaciate;349;ML1\r\n" + new string('1', 31) + ";Za długi;100;X\r\n4006381333931;Chleb;420;CH\r\n");
            Transmisja okno = Okno();
            string[] dialogi = Kliknij(okno, medium, "buttonPobierzTowary_Click");
            okno.Dispose();

            Assert.Equal(new[] { "MessageBoxForm" }, dialogi);
            Assert.Equal(2, Wartosc("SELECT COUNT(*) FROM towary"));
            TowarClass t = new TowarClass("5901234123457");
            Assert.Equal("Mleko łaciate", t.Nazwa);
            // With this format, 349 in the file becomes the price 3.49.
            Assert.Equal(3.49m, t.Cena1);
            Assert.Equal("ML1", t.Symbol);
        }

        [Fact]
        public void ImportTowarowPrzezUsbWybraneWOknie()
        {
            // Stored WiFi with no address; USB ticked in the window takes the default host.
            Parametry.TransmisjaUserHost = "";
            Parametry.TransmisjaDefaultHost = "127.0.0.1";
            Udostepnij("Host", "towary.txt", "5901234123457;Mleko;349;ML1\r\n");
            Transmisja okno = Okno();
            ((RadioButton)Pole(okno, "radioButton4")).Checked = true;
            Kliknij(okno, "Host", "buttonPobierzTowary_Click");
            okno.Dispose();
            // One line in the file gives one row, so the PC link worked with no address stored.
            Assert.Equal(1, Wartosc("SELECT COUNT(*) FROM towary"));
        }

        [Fact]
        public void ImportTowarowSeparatorTabICenaWprost()
        {
            Parametry.FormatTowary = "bnc";
            Parametry.SeparatorTowary = "[TAB]";
            // [TAB] means a tab character, and prices are taken as written with either decimal
            // mark: "2,50" gives 2.5 and "1.25" gives 1.25.
            Udostepnij("FTP", "towary.txt", "111\tA\t2,50\r\n222\tB\t1.25\r\n");
            Transmisja okno = Okno();
            Kliknij(okno, "FTP", "buttonPobierzTowary_Click");
            okno.Dispose();
            Assert.Equal(2.5m, new TowarClass("111").Cena1);
            Assert.Equal(1.25m, new TowarClass("222").Cena1);
        }

        [Theory]
        [InlineData("Host")]
        [InlineData("FTP")]
        public void ImportKontrahentow(string medium)
        {
            // K2 has an empty tax id and address, and it is still imported, giving two rows.
            Udostepnij(medium, "kontrahenci.txt", "K1;Hurtownia Ąlfa;5250000000;Polna 1\r\nK2;Sklep;;\r\n");
            Transmisja okno = Okno();
            Kliknij(okno, medium, "buttonPobierzKontrahenci_Click");
            okno.Dispose();

            Assert.Equal(2, Wartosc("SELECT COUNT(*) FROM kontrahenci"));
            KontrahentClass k = new KontrahentClass();
            Assert.True(k.Wczytaj_ID("K1"));
            Assert.Equal("Hurtownia Ąlfa", k.Nazwa);
            Assert.Equal("Polna 1", k.Adres);
        }

        // Blank lines before nine positions: the import's progress counts the positions only.
        private static readonly string Kompletacja = "\r\n\r\nZK/1;111;Mleko;2;349\r\nZK/1;222;Chleb;1;250\r\n" +
            string.Concat(Enumerable.Range(1, 7).Select(i => "ZK/2;30" + i + ";Towar;5;349\r\n"));

        /// <summary>
        /// Checks the state that both import paths of Kompletacja must leave.
        /// </summary>
        private void SprawdzKompletacje()
        {
            DokumentClass d = new DokumentClass();
            Assert.True(d.WczytajZBazy("ZK/1"));
            // The imported document is marked as a picking document.
            Assert.True(d.Kompletacja);
            Assert.Equal(2, d.IlePozycji);
            // The imported quantity goes to IloscKompletacja, and Ilosc stays 0 until goods are
            // counted.
            Assert.Equal(2m, d.WszystkiePozycje("")[0].IloscKompletacja);
            Assert.Equal(0m, d.WszystkiePozycje("")[0].Ilosc);
            Assert.Equal(3.49m, d.WszystkiePozycje("")[0].Cena);
            // 250 in the file gives the second position the price 2.5.
            Assert.Equal(2.5m, d.WszystkiePozycje("")[1].Cena);
            // ZK/1 and ZK/2 give two documents; the seven ZK/2 lines form one document.
            Assert.Equal(2, Wartosc("SELECT COUNT(*) FROM dokumenty"));
        }

        [Theory]
        [InlineData("Host")]
        [InlineData("FTP")]
        public void ImportDokumentowKompletacji(string medium)
        {
            Udostepnij(medium, "dokompletacji.txt", Kompletacja);
            Transmisja okno = Okno();
            Kliknij(okno, medium, "buttonPobierzDokumenty_Click");
            okno.Dispose();
            SprawdzKompletacje();
        }

        [Fact]
        public void ImportKompletacjiZListyDokumentowZWyboremPliku()
        {
            // INTEGRA together with FTPSNameMethod 1 makes the list window's FTP button visible,
            // which the next assert checks.
            Program.SubWersja = "INTEGRA";
            Parametry.FTPSNameMethod = 1;
            Udostepnij("FTP", "zamowienia_7.txt", Kompletacja);
            DokumentyLista lista = new DokumentyLista();
            lista.Show();
            Assert.True(((Button)Pole(lista, "buttonGetFromFTP")).Visible);
            string[] dialogi = Dialogi(() => Wywolaj(lista, "buttonGetFromFTP_Click"), f =>
            {
                if (f is WyborText)
                {
                    ((WyborText)f).listBox1.SelectedItem = "zamowienia_7.txt";
                    f.DialogResult = DialogResult.OK;
                }
                else
                    f.Close();
            });
            // After the import, PanelT is a child of the list window again.
            Assert.Same(lista, ((Control)Pole(lista, "PanelT")).Parent);
            lista.Dispose();
            // The file choice is the first modal window the handler opens.
            Assert.Equal("WyborText", dialogi[0]);
            SprawdzKompletacje();
        }

        private void DaneDoWysylki()
        {
            // One product, 111, at 3.5, with the columns given by name.
            Wykonaj("INSERT INTO towary (barcode,nazwa,stan,cena1,cena2,symbol,opis,lokalizacja,nowy) VALUES ('111','Mleko',5,3.5,3,'M','','',0)");
            Wykonaj("INSERT INTO kontrahenci (id_kontrahenta,nazwa,adres,nip,nowy) VALUES ('K1','Alfa','Polna','525',0)");
            foreach (string numer in new[] { "D/1", "D/2" })
            {
                DokumentClass d = new DokumentClass();
                d.NrDokumentu = numer;
                d.TypDokumentu = "WZ";
                // DodajNowy stores the header and returns its id, which must be set before
                // positions are added.
                d.IdDokumentu = d.DodajNowy();
                PozycjaClass p = new TowarClass("111").InicjujPozycje();
                // Each of the two documents gets one position of 2 units of product 111.
                p.Ilosc = 2;
                d.DodajPozycje(p);
            }
        }

        private string Odebrane(string medium, string plikLokalny, string nazwaFtp)
        {
            if (medium == "Host")
            {
                // The received file is read only after the peer exits, and the test fails if that
                // takes more than 10 s.
                Assert.True(peer.WaitForExit(10000));
                return File.ReadAllText(plikLokalny, cp1250);
            }
            return File.ReadAllText(Path.Combine(ftp, nazwaFtp), cp1250);
        }

        [Theory]
        [InlineData("Host")]
        [InlineData("FTP")]
        public void EksportDokumentowZUsunieciem(string medium)
        {
            DaneDoWysylki();
            Parametry.DeleteAfterTransmission = true;
            // With no question before deleting, the deletion runs with no dialog to answer.
            Parametry.AskBeforeDelete = false;
            string cel = Path.Combine(katalog, "odebrane.txt");
            if (medium == "Host") Peer("receive", cel);
            Transmisja okno = Okno();
            Kliknij(okno, medium, "buttonWyslijDokumenty_Click");
            okno.Dispose();
            Parametry.DeleteAfterTransmission = false;
            Parametry.AskBeforeDelete = true;

            string[] linie = Odebrane(medium, cel, "dokumenty.txt").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // One line per document: D/1 and D/2, one position each.
            Assert.Equal(2, linie.Length);
            Assert.StartsWith("D/1;111;Mleko;2", linie[0]);
            // The deletion after sending empties the documents table.
            Assert.Equal(0, Wartosc("SELECT COUNT(*) FROM dokumenty"));
        }

        [Theory]
        [InlineData("Host", "buttonWyslijTowary_Click", "towary.txt", "111;Mleko;")]
        [InlineData("FTP", "buttonWyslijKontrahenci_Click", "kontrahenci.txt", "K1;Alfa;525;Polna")]
        public void EksportTowarowIKontrahentow(string medium, string przycisk, string plik, string poczatek)
        {
            DaneDoWysylki();
            // The result file name is set per case, and "dokumenty.txt" is restored afterwards for
            // the other tests.
            Parametry.FTPResultFileName = plik;
            // By Host over USB: the PC's address is the USB address setting.
            Parametry.TransmisjaUSB = true;
            Parametry.TransmisjaDefaultHost = "localhost";
            Parametry.TransmisjaUSBAdres = "127.0.0.1";
            string cel = Path.Combine(katalog, "odebrane.txt");
            if (medium == "Host") Peer("receive", cel);
            Transmisja okno = Okno();
            Kliknij(okno, medium, przycisk);
            okno.Dispose();
            Parametry.FTPResultFileName = "dokumenty.txt";
            Parametry.TransmisjaUSB = false;
            Assert.StartsWith(poczatek, Odebrane(medium, cel, plik));
        }

        [Fact]
        public void EksportDokumentowKompletacji()
        {
            Udostepnij("FTP", "dokompletacji.txt", Kompletacja);
            Transmisja okno = Okno();
            Kliknij(okno, "FTP", "buttonPobierzDokumenty_Click");
            // Counting product 111 once on ZK/1 gives a picked quantity of 1 against the 2
            // ordered, as the expected line shows.
            new PozycjaKompletacja { Dokument = Dokument("ZK/1") }.Zalicz("111");
            // The input file is removed before sending, so only the export file remains in the
            // folder.
            File.Delete(Path.Combine(ftp, "dokompletacji.txt"));
            Kliknij(okno, "FTP", "buttonWyslijDokKompletacja_Click");
            okno.Dispose();
            Assert.Contains("ZK/1;111;1;2", Odebrane("FTP", null, "dokumenty.txt"));
        }

        private static DokumentClass Dokument(string numer)
        {
            DokumentClass d = new DokumentClass();
            d.WczytajZBazy(numer);
            return d;
        }

        [Theory]
        [InlineData("pictureBoxDoPC_Click", false)]
        [InlineData("pictureBoxFTP_Click", false)]
        [InlineData("pictureBoxFTP_Click", true)]
        public void WyslanieDokumentuZListy(string przycisk, bool edi)
        {
            DaneDoWysylki();
            Parametry.FormatDokumentyEDI = edi;
            // FTPRNameMethod 1 names the file after the document number, so D/1 is sent as
            // D_1.txt.
            Parametry.FTPRNameMethod = 1;
            string cel = Path.Combine(katalog, "odebrane.txt");
            // Only the PC button needs a peer to receive; the FTP button writes into the FTP
            // folder.
            if (przycisk == "pictureBoxDoPC_Click") Peer("receive", cel);
            DokumentyLista lista = new DokumentyLista();
            lista.Show();
            Dialogi(() => Wywolaj(lista, przycisk), f => f.Close());
            lista.Dispose();
            Parametry.FormatDokumentyEDI = false;

            string tresc = Odebrane(przycisk == "pictureBoxDoPC_Click" ? "Host" : "FTP", cel, "D_1.txt");
            if (edi)
                Assert.DoesNotContain("D/1;", tresc);
            else
                Assert.StartsWith("D/1;111;Mleko;2", tresc);
        }

        [Fact]
        public void ImportBezFormatuOdmawia()
        {
            // With no contractor format set, the import stops with one message box and adds no
            // rows.
            Parametry.FormatKontrahenci = "";
            Udostepnij("FTP", "kontrahenci.txt", "K1;A;;\r\n");
            Transmisja okno = Okno();
            Assert.Equal(new[] { "MessageBoxForm" }, Kliknij(okno, "FTP", "buttonPobierzKontrahenci_Click"));
            okno.Dispose();
            Assert.Equal(0, Wartosc("SELECT COUNT(*) FROM kontrahenci"));
        }

        [Fact]
        public void NieudanePobranieZostawiaTabele()
        {
            Wykonaj("INSERT INTO towary (barcode,nazwa,stan,cena1,cena2,symbol,opis,lokalizacja,nowy) VALUES ('111','Mleko',5,3.5,3,'M','','',0)");
            Transmisja okno = Okno();
            // No peer is started, so the download from the PC fails and shows one message box.
            Assert.Equal(new[] { "MessageBoxForm" }, Kliknij(okno, "Host", "buttonPobierzTowary_Click"));
            okno.Dispose();
            Assert.Equal(1, Wartosc("SELECT COUNT(*) FROM towary"));
            // The failed download leaves the existing row in towary and no towary.txt in the test
            // folder.
            Assert.False(File.Exists(Path.Combine(katalog, "towary.txt")));
        }
    }
}
