/*
 * Exercises Zalvolia's document handling against a fresh database: creating documents through
 * DokumentyNowy, numbering, positions, picking (kompletacja), stock updates and the document list.
 * The constructor runs before each test, calls NowaBaza and seeds contractor K1 and one product,
 * 5901234123457 at 3.49. Windows are opened in-process and their private handlers are reached
 * through Terminal005's Wywolaj and Pole. Dialogi answers each modal window that an action opens.
 */
using System;
using System.Windows.Forms;
using Xunit;
using Zalvolia;
using Zalvolia.Okna;
using static Tests.Terminal005;

namespace Tests
{
    public class DokumentyTests
    {
        public DokumentyTests()
        {
            NowaBaza();
            Wykonaj("INSERT INTO kontrahenci (id_kontrahenta,nazwa,adres,nip,nowy) VALUES ('K1','Hurtownia Alfa','Polna 1','5250000000',0)");
            Wykonaj("INSERT INTO towary (barcode,nazwa,stan,cena1,cena2,symbol,opis,lokalizacja,nowy) VALUES ('5901234123457','Mleko 1L',10,3.49,3.20,'ML1','','A1',0)");
        }

        private static DokumentClass Dokument(string numer, bool kompletacja = false)
        {
            DokumentClass d = new DokumentClass();
            d.NrDokumentu = numer;
            d.TypDokumentu = "WZ";
            // DodajNowy returns the new id, which must be stored before the optional kompletacja
            // update and the reload below use it.
            d.IdDokumentu = d.DodajNowy();
            if (kompletacja)
                Wykonaj("UPDATE dokumenty SET kompletacja=1 WHERE id_dokumentu=@p0", d.IdDokumentu);
            // Reloading picks up the kompletacja flag written straight to the table.
            d.WczytajZBazy(d.IdDokumentu);
            return d;
        }

        /// <summary>
        /// DokumentyNowy's "Utwórz" with a number typed, answering the contractor choice.
        /// </summary>
        private static string[] Utworz(string numer)
        {
            DokumentyNowy okno = new DokumentyNowy();
            okno.Show();
            ((TextBox)Pole(okno, "textBox1")).Text = numer;
            // Any window other than the contractor picker, such as a message box, is closed, and
            // its name still lands in the returned list.
            string[] dialogi = Dialogi(() => Wywolaj(okno, "buttonMakeDocument_Click"), f =>
            {
                if (f is WyborKontrahent)
                {
                    ((WyborKontrahent)f).kon.Wczytaj_ID("K1");
                    f.DialogResult = DialogResult.OK;
                }
                else
                    f.Close();
            });
            okno.Dispose();
            return dialogi;
        }

        [Fact]
        public void StartTworzyBazeRazITrzymaDane()
        {
            Assert.Equal(0, Wartosc("SELECT COUNT(*) FROM dokumenty"));
            Assert.Equal(1, Wartosc("SELECT COUNT(*) FROM towary"));
            // Reopening must find the existing database rather than build a new one, so the seeded
            // contractor is still there.
            Program.ConnectionCE.Close();
            Program.OtworzBaze();
            Assert.Equal(1, Wartosc("SELECT COUNT(*) FROM kontrahenci"));
        }

        [Fact]
        public void NowyDokumentZKontrahentemIDemoNaDwaDokumenty()
        {
            Assert.Equal(new[] { "WyborKontrahent" }, Utworz("A1"));
            // An empty number stops at a message box, before the contractor picker is shown.
            Assert.Equal(new[] { "MessageBoxForm" }, Utworz(""));
            Utworz("A2");
            // A third document is refused with a message, which is why only 2 documents are
            // counted below.
            Assert.Equal(new[] { "MessageBoxForm" }, Utworz("A3"));

            Assert.Equal(2, Wartosc("SELECT COUNT(*) FROM dokumenty"));
            DokumentClass d = new DokumentClass();
            // A1 was created as a PZ document and is found by number and type together, with K1's
            // name copied in.
            Assert.True(d.WczytajZBazy("A1 PZ"));
            Assert.Equal("Hurtownia Alfa", d.NazwaKontrahenta);
            Assert.Equal("PZ", d.TypDokumentu);
        }

        [Fact]
        public void NumerDokumentuJestUnikalny()
        {
            Dokument("X/1");
            DokumentClass drugi = new DokumentClass();
            drugi.NrDokumentu = "X/1";
            // With X/1 already stored, CzyUnikalnyNumer returns true and DodajNowy answers -1.
            Assert.True(drugi.CzyUnikalnyNumer());
            Assert.Equal(-1, drugi.DodajNowy());
        }

        [Fact]
        public void UsunieciePozycjiWPodgladziePrzeliczaLp()
        {
            DokumentClass d = Dokument("P/1");
            foreach (string kod in new[] { "1", "2", "3" })
                d.DodajPozycje(new PozycjaClass { Barcode = kod, Nazwa = kod, Ilosc = 1 });
            // A position of another document, also with lp 3, checks that renumbering stays within
            // one document.
            Wykonaj("INSERT INTO pozycje (id_dokumentu,barcode,nazwa,cena,ilosc,lp,ilosckompletacja) VALUES (99,'9','Inny',0,1,3,0)");
            object druga = Wartosc("SELECT id_pozycje FROM pozycje WHERE barcode='2'");

            DokPodgladL podglad = new DokPodgladL();
            podglad.Dokument = d;
            podglad.Show();
            foreach (ListViewItem w in ((ListView)Pole(podglad, "lista")).Items)
                w.Focused = w.SubItems[0].Text == druga.ToString();
            Wywolaj(podglad, "button3_Click");
            podglad.Dispose();
            d.DodajPozycje(new PozycjaClass { Barcode = "4", Nazwa = "4", Ilosc = 1 });

            // After the delete, lp runs 1, 2 without a gap, and the next added position takes 3.
            Assert.Equal(new[] { "1", "3", "4" }, Array.ConvertAll(d.WszystkiePozycje("lp"), p => p.Barcode));
            Assert.Equal(new[] { 1, 2, 3 }, Array.ConvertAll(d.WszystkiePozycje("lp"), p => p.Lp));
            Assert.Equal(3, Wartosc("SELECT lp FROM pozycje WHERE id_dokumentu=99"));
        }

        [Fact]
        public void LicencjaBezKoduToDemo()
        {
            Common c = new Common();
            // Each of these three serial and code pairs yields demo mode.
            Assert.True(c.CheckDemo("", "123"));
            Assert.True(c.CheckDemo("SN1", ""));
            Assert.True(c.CheckDemo("SN1", "123"));
        }

        [Fact]
        public void SkanowaniePozycjiZnanyINieznanyKod()
        {
            DokumentClass d = Dokument("S/1");
            DodajPozycje okno = new DodajPozycje(d);
            okno.Znajdz("5901234123457");
            Assert.Equal("Mleko 1L", okno.labelNazwa.Text);
            Assert.True(okno.Dodaj(3));
            okno.Znajdz("000111");
            // An unknown code still gets a position, named Parametry.AutoNazwa.
            Assert.Equal(Parametry.AutoNazwa, okno.labelNazwa.Text);
            Assert.True(okno.Dodaj(2.5m));
            okno.Dispose();

            PozycjaClass[] pozycje = d.WszystkiePozycje("");
            Assert.Equal(2, pozycje.Length);
            Assert.Equal(3.49m, pozycje[0].Cena);
            Assert.Equal(3m, pozycje[0].Ilosc);
            Assert.Equal(Parametry.AutoNazwa, pozycje[1].Nazwa);
            Assert.Equal(2.5m, pozycje[1].Ilosc);
            // 3 × 3.49 = 10.47, so the unknown position adds 0 to the value.
            Assert.Equal(10.47m, d.Wartosc);
        }

        [Fact]
        public void ListaPokazujeDaneDokumentu()
        {
            DokumentClass d = Dokument("L/1", true);
            PozycjaClass p = new PozycjaClass { Barcode = "5901234123457", Nazwa = "Mleko", Cena = 2m, IloscKompletacja = 4, Lp = 1 };
            d.DodajPozycjeKompletacja(p);
            // Setting ilosc to 1 against IloscKompletacja 4 gives 1/4 = 25%, and a value of 1 × 2
            // = 2.
            Wykonaj("UPDATE pozycje SET ilosc=1");

            DokumentyLista lista = new DokumentyLista();
            lista.Show();
            Wywolaj(lista, "lista_SelectedIndexChanged");
            Assert.Equal("WZ", ((Label)Pole(lista, "labelTYP")).Text);
            Assert.Equal("Poz:1   Wartość:2", ((Label)Pole(lista, "label3")).Text);
            Assert.Equal("KOMPLETACJA 25%", ((Label)Pole(lista, "label11")).Text);
            lista.Dispose();
        }

        [Fact]
        public void KompletacjaLiczyKodyIProcent()
        {
            DokumentClass d = Dokument("K/1", true);
            d.DodajPozycjeKompletacja(new PozycjaClass { Barcode = "111", Nazwa = "A", IloscKompletacja = 2, Lp = 1 });
            d.DodajPozycjeKompletacja(new PozycjaClass { Barcode = "111", Nazwa = "A2", IloscKompletacja = 1, Lp = 2 });
            d.DodajPozycjeKompletacja(new PozycjaClass { Barcode = "222", Nazwa = "B", IloscKompletacja = 1, Lp = 3 });

            PozycjaKompletacja okno = new PozycjaKompletacja();
            okno.Dokument = d;
            Assert.True(okno.Zalicz("111"));
            Assert.True(okno.Zalicz("111"));
            // Two scans fill A's quantity of 2; the third scan of the same code moves on to A2,
            // the next position with that barcode.
            Assert.Equal("2 / 2", okno.labelIlosc.Text);
            Assert.True(okno.Zalicz("111"));
            Assert.Equal("A2", okno.labelNazwa.Text);
            // A code that is not on the document is rejected.
            Assert.False(okno.Zalicz("999"));
            okno.Dispose();

            // Three of the four required units were scanned, 3/4 = 75%, so the document is not
            // complete.
            Assert.Equal(75, d.ProcentSkompletowania());
            Assert.False(d.Skompletowany());
        }

        [Fact]
        public void EdycjaIUsuwaniePozycjiOrazDokumentu()
        {
            Parametry.AktualizujStanMagazynu = true;
            DokumentClass d = Dokument("E/1");
            PozycjaClass p = new TowarClass("5901234123457").InicjujPozycje();
            p.Ilosc = 2;
            // With AktualizujStanMagazynu on, adding 2 to a WZ lowers the stock from 10 to 8.
            Assert.True(d.DodajPozycje(p));
            Assert.Equal(8m, new TowarClass("5901234123457").Stan);

            PozycjaClass edycja = new PozycjaClass();
            edycja.Pobierz(p.IDPozycje);
            edycja.Ilosc = 5;
            // Passing 3, the rise from 2 to 5, lowers the stock from 8 to 5.
            Assert.True(edycja.Update(3, d.TypDokumentu));
            Assert.Equal(5m, d.WszystkiePozycje("")[0].Ilosc);
            Assert.Equal(5m, new TowarClass("5901234123457").Stan);

            Assert.True(d.UsunPozycje(p.IDPozycje));
            Assert.Equal(0, d.IlePozycji);

            d.DodajPozycje(p);
            // Deleting the document also removes its positions, as both counts below show.
            Assert.True(new Common().UsunDokument(d.IdDokumentu));
            Assert.Equal(0, Wartosc("SELECT COUNT(*) FROM dokumenty"));
            Assert.Equal(0, Wartosc("SELECT COUNT(*) FROM pozycje"));
            // The static flag is put back so later tests do not update stock.
            Parametry.AktualizujStanMagazynu = false;
        }
    }
}
