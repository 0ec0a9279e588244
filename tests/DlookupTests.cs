using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dlookup;
using Dlookup.Tools;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 002_Dlookup started as a user starts it (its command line, from the tests' folder, where
    /// the build put its config and example profile); the terminal is this test's TcpClient.
    /// </summary>
    public class DlookupTests : IDisposable
    {
        /// <summary>
        /// Code page 1250 is used both to write input files and to read the program's output, so
        /// Polish letters such as ł compare byte for byte.
        /// </summary>
        private static readonly Encoding cp1250 = Encoding.GetEncoding(1250);
        private readonly string katalog = Application.StartupPath;
        private Process dlookup;

        public void Dispose()
        {
            if (dlookup != null && !dlookup.HasExited)
                dlookup.Kill();
        }

        private void Start(string argumenty)
        {
            // The working directory must be the tests' folder so the program finds its config and
            // the przyklad profile, and writes towary.sdf where the assertions read it.
            dlookup = Process.Start(new ProcessStartInfo("mono", "Dlookup.exe " + argumenty) { WorkingDirectory = katalog, UseShellExecute = false });
        }

        private static TcpClient Terminal()
        {
            // Up to 100 attempts 200 ms apart, about 20 s in all, cover the time mono needs to
            // start the program and open its listener.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    return new TcpClient("127.0.0.1", 8080);
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new TimeoutException("Dlookup does not listen on 8080");
        }

        private static byte[] Odbierz()
        {
            using (TcpClient t = Terminal())
            using (MemoryStream ms = new MemoryStream())
            {
                // CopyTo reads until the program closes the connection, so this returns only after
                // the whole transfer.
                t.GetStream().CopyTo(ms);
                return ms.ToArray();
            }
        }

        private static void Wyslij(byte[] dane)
        {
            // Disposing the client closes the connection, which ends the data for the receiving
            // program.
            using (TcpClient t = Terminal())
                t.GetStream().Write(dane, 0, dane.Length);
        }

        private string Plik(string tresc)
        {
            // A fresh GUID name for each call keeps repeated runs from sharing a file.
            string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(p, tresc, cp1250);
            return p;
        }

        [Fact]
        public void TowaryDoTerminalaJakoBaza()
        {
            // Fields are barcode;name;price;stock;symbol. The line with no barcode and the second
            // line for 5901234123457 must not give rows, and stock may use a comma or a dot as the
            // decimal mark.
            string towary = Plik("5901234123457;Mleko łaciate;349;240,25;ML1\r\n;Bez kodu;100;1;X\r\n4006381333931;Chleb;420;12.5;CH\r\n5901234123457;Duplikat;100;1;D\r\n");
            Start("wyslij przyklad \"" + towary + "\"");
            byte[] odebrane = Odbierz();
            Assert.True(dlookup.WaitForExit(30000));

            // The bytes sent must equal the towary.sdf the program left in its folder; a copy is
            // then opened as a database.
            Assert.Equal(File.ReadAllBytes(Path.Combine(katalog, "towary.sdf")), odebrane);
            string kopia = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
            File.WriteAllBytes(kopia, odebrane);
            using (SqlCeConnection cn = new SqlCeConnection("Data Source=" + kopia))
            {
                cn.Open();
                SqlCeCommand cmd = new SqlCeCommand("SELECT barcode,nazwa,stan,cena_podst FROM towary ORDER BY barcode DESC", cn);
                SqlCeDataReader r = cmd.ExecuteReader();
                Assert.True(r.Read());
                Assert.Equal("5901234123457", r.GetString(0));
                Assert.Equal("Mleko łaciate", r.GetString(1));
                // Price 349 comes out as 3.49 and stock 240,25 as 240.25; the name Duplikat is
                // absent, so the first line for a barcode is the one kept.
                Assert.Equal(240.25m, r.GetDecimal(2));
                Assert.Equal(3.49m, r.GetDecimal(3));
                Assert.True(r.Read());
                Assert.Equal(12.5m, r.GetDecimal(2));
                Assert.Equal(4.20m, r.GetDecimal(3));
                Assert.False(r.Read());
                r.Close();
            }
        }

        [Fact]
        public void TowaryDoTerminalaJakoTekst()
        {
            string tresc = "111;Ąę;1\r\n222;B;2\r\n";
            Start("wyslij przyklad \"" + Plik(tresc) + "\" txt");
            byte[] odebrane = Odbierz();
            Assert.True(dlookup.WaitForExit(30000));
            // In txt mode the file goes out unchanged, with its Polish letters still in cp1250.
            Assert.Equal(cp1250.GetBytes(tresc), odebrane);
        }

        [Fact]
        public void BezTerminalaNasluchKonczySiePoCzasie()
        {
            // No terminal comes: the watchdog stops listening after 17 s and the program ends.
            Start("wyslij przyklad \"" + Plik("111;A;1\r\n") + "\" txt");
            Assert.True(dlookup.WaitForExit(30000));
        }

        /// <summary>
        /// terminal.sdf in the terminal's schema (Form2's), made with the SQL CE replacement.
        /// </summary>
        private static byte[] BazaTerminala(int dokumentow)
        {
            // The tables come from the DDL strings held in Form2's private fields DefaultDokumenty
            // and DefaultPozycje, so the file follows the schema Form2 defines.
            string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
            new SqlCeEngine("Data Source=" + plik).CreateDatabase();
            using (SqlCeConnection cn = new SqlCeConnection("Data Source=" + plik))
            {
                cn.Open();
                Form2 form2 = new Form2();
                foreach (string tabela in new[] { "DefaultDokumenty", "DefaultPozycje" })
                    new SqlCeCommand((string)typeof(Form2).GetField(tabela, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form2), cn).ExecuteNonQuery();
                form2.Dispose();
                // Document d gets number WZ/d and two positions: an active one with quantity 2*d
                // and an inactive one (aktywne false) that the export must skip.
                for (int d = 1; d <= dokumentow; d++)
                {
                    SqlCeCommand dok = new SqlCeCommand("INSERT INTO dokumenty (id_dokumentu,nr_dokumentu,typ_dokumentu,nazwa_kontrahenta,data_utworzenia,nr_dok_auto) VALUES (@id,@nr,'WZ','Alfa',@data,@id)", cn);
                    dok.Parameters.AddWithValue("@id", d);
                    dok.Parameters.AddWithValue("@nr", "WZ/" + d);
                    dok.Parameters.AddWithValue("@data", new DateTime(2026, 12, d));
                    dok.ExecuteNonQuery();
                    foreach (object[] p in new[] { new object[] { "5901234123457", "Mleko łaciate", 3.49m, 2m, true }, new object[] { "111", "Skreślony", 1m, 1m, false } })
                    {
                        SqlCeCommand poz = new SqlCeCommand("INSERT INTO pozycje (id_dokumentu,barcode,nazwa,cena,ilosc,aktywne,pole01,pole02) VALUES (@d,@b,@n,@c,@i,@a,'','')", cn);
                        poz.Parameters.AddWithValue("@d", d);
                        poz.Parameters.AddWithValue("@b", p[0]);
                        poz.Parameters.AddWithValue("@n", p[1]);
                        poz.Parameters.AddWithValue("@c", p[2]);
                        poz.Parameters.AddWithValue("@i", d * (decimal)p[3]);
                        poz.Parameters.AddWithValue("@a", p[4]);
                        poz.ExecuteNonQuery();
                    }
                }
            }
            return File.ReadAllBytes(plik);
        }

        [Fact]
        public void DokumentZTerminala()
        {
            string wynik = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            Start("odbierz przyklad \"" + wynik + "\"");
            Wyslij(BazaTerminala(1));
            Assert.True(dlookup.WaitForExit(30000));
            // Only the active position appears, as barcode;name;quantity;price.
            Assert.Equal("5901234123457;Mleko łaciate;2;3.49", File.ReadAllText(wynik, cp1250).TrimEnd());
        }

        [Fact]
        public void DokumentZTerminalaJakoTekst()
        {
            string wynik = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            Start("odbierz przyklad \"" + wynik + "\" txt");
            // In txt mode the received bytes are written to the result file as they are.
            Wyslij(cp1250.GetBytes("WZ/1;111;2\r\n"));
            Assert.True(dlookup.WaitForExit(30000));
            Assert.Equal(cp1250.GetBytes("WZ/1;111;2\r\n"), File.ReadAllBytes(wynik));
        }

        [Fact]
        public void DokumentyZTerminalaPlikPoPliku()
        {
            string poczatek = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "_");
            Start("pliki przyklad \"" + poczatek + "\"");
            Wyslij(BazaTerminala(2));
            Assert.True(dlookup.WaitForExit(30000));
            // The pliki mode writes one file per document, named with the prefix plus the number,
            // with '/' turned into '_'. WZ/2's quantity is 2*2 = 4.
            Assert.Equal("5901234123457;Mleko łaciate;2;3.49", File.ReadAllText(poczatek + "WZ_1.txt", cp1250).TrimEnd());
            Assert.Equal("5901234123457;Mleko łaciate;4;3.49", File.ReadAllText(poczatek + "WZ_2.txt", cp1250).TrimEnd());
        }

        [Fact]
        public void BrakPlikuTowarowBezTransmisji()
        {
            // Program's static profile, parameters and goods file path are set by hand before
            // Form1 is built in-process.
            Program.Profil = ProfilLoad.Do("przyklad");
            Program.Parameters = ParametersLoad.Do();
            Program.PlikTekstowyBaza = Path.Combine(Path.GetTempPath(), "brak.txt");
            Form1 okno = new Form1();
            okno.Show();
            string[] dialogi = Terminal005.Dialogi(() => okno.RozpocznijTransmisje(), f => f.Close());
            Assert.Equal(new[] { "MessageBoxForm" }, dialogi);
            // No listener was opened, so connecting to 8080 is refused.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 8080));
        }

        [Fact]
        public void ProfilZlaLiczbaAlboBrakPlikuToNull()
        {
            Directory.CreateDirectory(Path.Combine(katalog, "profile"));
            // pCena=x is not a number, and that alone makes the whole profile load as null.
            File.WriteAllText(Path.Combine(katalog, "profile", "zly.ngp"), "parametry.pBarcode=0\r\nparametry.pCena=x\r\n");
            Assert.Null(ProfilLoad.Do("zly"));
            Assert.Null(ProfilLoad.Do("nie_ma_takiego"));
            Dlookup.Model.Profil p = ProfilLoad.Do("przyklad");
            Assert.Equal(2, p.pCena);
            Assert.Equal(-1, p.pPromocjaDo);
            Assert.True(p.CenaOutGr);
        }

        [Fact]
        public void SzerokosciPol()
        {
            Procedury proc = new Procedury();
            // '-' marks a field with no length and yields -1, a digit string yields its value, and
            // 'D' yields 13.
            Assert.Equal(-1, proc.DlugoscPolaDoZapisu("-"));
            Assert.Equal(5, proc.DlugoscPolaDoZapisu("5"));
            Assert.Equal(13, proc.DlugoscPolaDoZapisu("D"));
            // true pads on the right and false on the left, and a longer value is cut to the
            // width: 'abcdef' at 3 gives 'abc'.
            Assert.Equal("ab   ", proc.formatuj_pole("ab", 5, true));
            Assert.Equal("   ab", proc.formatuj_pole("ab", 5, false));
            Assert.Equal("abc", proc.formatuj_pole("abcdef", 3, true));
            // Empty fields between separators are kept: 'a;;c' gives a, "", c, and the fourth
            // entry stays as in the defaults array.
            Assert.Equal(new[] { "a", "", "c", "" }, proc.ExplodeText2("a;;c", ";", new[] { "", "", "", "" }));
        }
    }
}
