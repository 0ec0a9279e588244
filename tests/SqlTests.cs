/*
 * Runs the SQL Server import and test-query jobs against SerwerSql.exe, started under mono on port
 * 14330 over an erp.db file that each test fills itself. The constructor calls NowaBaza for a
 * fresh application folder and database. It then creates erp.db in that folder with two tables,
 * starts the server, and waits for its "listening" line before setting the static connection and
 * query parameters. Tests drive the real windows through reflection and Dialogi, which closes or
 * answers each modal window. Dispose kills the server and resets the shared parameters for the
 * next class.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalvolia;
using Zalvolia.Okna;
using static Tests.Terminal005;

namespace Tests
{
    /// <summary>
    /// 005's SQL Server jobs against the stand-in server (stubs/SerwerSql) over an ERP database
    /// this test prepares (an SQLite file, made here with the SQL CE replacement).
    /// </summary>
    public class SqlTests : IDisposable
    {
        /// <summary>
        /// The server process, started in the constructor and killed in Dispose.
        /// </summary>
        private readonly Process serwer;

        public SqlTests()
        {
            // NowaBaza sets Program.ApplicationPath first, so erp.db is created in this test's own
            // folder.
            NowaBaza();
            string erp = Path.Combine(Program.ApplicationPath, "erp.db");
            // CreateDatabase makes the file, and the connection below adds the tables to it.
            new SqlCeEngine("Data Source=" + erp).CreateDatabase();
            using (SqlCeConnection cn = new SqlCeConnection("Data Source=" + erp))
            {
                cn.Open();
                // kartoteka holds two products and firmy one contractor; the import tests check
                // these rows.
                new SqlCeCommand("CREATE TABLE kartoteka (kod text, nazwa text, cena numeric); " +
                    "INSERT INTO kartoteka VALUES ('5901234123457', 'Mleko łaciate', 3.49), ('4006381333931', 'Chleb', 4.2); " +
                    "CREATE TABLE firmy (id text, nazwa text, nip text); INSERT INTO firmy VALUES ('K7', 'Hurtownia Beta', '1234563218')", cn).ExecuteNonQuery();
            }
            // The quotes keep paths with spaces together; the arguments are the port and the
            // database file.
            serwer = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(SqlTests).Assembly.Location), "SerwerSql.exe") + "\" 14330 \"" + erp + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // ReadLine blocks until the server prints its first line, so no job connects before it
            // is listening.
            Assert.Equal("listening", serwer.StandardOutput.ReadLine());
            Parametry.SQL_Server = "127.0.0.1";
            Parametry.SQL_Port = 14330;
            Parametry.SQL_Database = "erp";
            Parametry.SQL_User = "terminal";
            Parametry.SQL_Password = "haslo";
            Parametry.SQLQUERY_Towary = "SELECT kod, nazwa, cena FROM kartoteka";
            Parametry.SQLQUERY_Kontrahenci = "SELECT id, nazwa, nip FROM firmy";
            Parametry.FormatTowary = "bnc";
            Parametry.SeparatorTowary = "[TAB]";
            Parametry.FormatKontrahenci = "zqx";
        }

        public void Dispose()
        {
            serwer.Kill();
            // The pooled connections lead to this server, which is gone.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            // These parameters are static, so leaving them set would point later tests at the
            // killed server.
            Parametry.SQL_Server = Parametry.SQL_User = Parametry.SQL_Password = Parametry.SQL_Database = "";
            Parametry.SQLQUERY_Towary = Parametry.SQLQUERY_Kontrahenci = "";
            Parametry.SeparatorTowary = ";";
        }

        private static void ImportSql(string przycisk)
        {
            Transmisja okno = new Transmisja();
            okno.Show();
            ((RadioButton)Pole(okno, "radioButton3")).Checked = true;
            // Every modal window the handler opens is closed, so the job runs without stopping.
            Dialogi(() => Wywolaj(okno, przycisk), f => f.Close());
            okno.Dispose();
        }

        [Fact]
        public void ImportTowarowZSql()
        {
            ImportSql("buttonPobierzTowary_Click");
            // Both rows of kartoteka are imported into the terminal's towary table.
            Assert.Equal(2, Wartosc("SELECT COUNT(*) FROM towary"));
            TowarClass t = new TowarClass("5901234123457");
            Assert.Equal("Mleko łaciate", t.Nazwa);
            // The numeric column gives the price directly: 3.49 in SQL becomes Cena1 3.49.
            Assert.Equal(3.49m, t.Cena1);
        }

        [Fact]
        public void ImportKontrahentowZSql()
        {
            ImportSql("buttonPobierzKontrahenci_Click");
            KontrahentClass k = new KontrahentClass();
            // Wczytaj_ID finds the contractor by the id column of firmy.
            Assert.True(k.Wczytaj_ID("K7"));
            Assert.Equal("Hurtownia Beta", k.Nazwa);
            Assert.Equal("1234563218", k.Nip);
        }

        /// <summary>
        /// "test SQL" of the layout window that the main window's "Konfiguracja" opens; returns
        /// the message it shows.
        /// </summary>
        private static string TestSql(string zapytanie)
        {
            // Holds the first message box's text; it stays null if none appears.
            string komunikat = null;
            // The timer sees DataStructure on each tick while it is open; this flag fills it and
            // schedules the click only once.
            bool otwarte = false;
            MenuGlowne menu = new MenuGlowne();
            menu.Show();
            Dialogi(() => Wywolaj(menu, "buttonKonfiguracja_Click"), f =>
            {
                if (f is WyborText)
                {
                    ((WyborText)f).listBox1.SelectedItem = "T";
                    f.DialogResult = DialogResult.OK;
                }
                else if (f is DataStructure)
                {
                    if (otwarte)
                        return;
                    otwarte = true;
                    ((TextBox)Pole(f, "textBox1")).Text = zapytanie;
                    // BeginInvoke lets the tick return first, so the message box that
                    // button_testsql_Click opens inside it can be answered by later ticks.
                    f.BeginInvoke(new Action(() =>
                    {
                        Wywolaj(f, "button_testsql_Click");
                        f.Close();
                    }));
                }
                else if (komunikat == null)
                {
                    // The message box keeps its text in a private field, read here through
                    // reflection before the box is closed.
                    komunikat = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    f.Close();
                }
            });
            menu.Dispose();
            return komunikat;
        }

        [Fact]
        public void TestSqlPokazujeRekordyIKolumny()
        {
            string komunikat = TestSql("SELECT kod, nazwa FROM kartoteka");
            Assert.Contains("Rekordy:2", komunikat);
            Assert.Contains("Kolumny:2", komunikat);
            // The column names are joined with a newline, so kod and nazwa appear as "kod\nnazwa".
            Assert.Contains("kod\nnazwa", komunikat);
            // A table that does not exist gives a message containing "niepowodzeniem" instead of
            // counts.
            Assert.Contains("niepowodzeniem", TestSql("SELECT * FROM nie_ma"));
        }
    }
}
