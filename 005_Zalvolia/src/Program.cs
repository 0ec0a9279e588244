using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Zalvolia
{
    static class Program
    {
        /// <summary>
        /// Otwarte połączenie z lokalną bazą (Zalvolia.sdf w katalogu programu).
        /// </summary>
        public static SqlCeConnection ConnectionCE;
        /// <summary>
        /// Katalog programu, bez końcowego separatora.
        /// </summary>
        public static string ApplicationPath;
        public static string SubWersja = "";
        public static bool Demo = true;

        [STAThread]
        static void Main()
        {
            ApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Pierwsze uruchomienie: zapis ustawień domyślnych.
            if (!Parametry.LoadParameters())
                Parametry.SaveParameters();
            OtworzBaze();

            // Wersja demonstracyjna, dopóki kod odblokowania nie pasuje do numeru seryjnego terminala.
            string numerSeryjny = "";
            try
            {
                numerSeryjny = new Urzadzenia.Argox().GetSerialNumber();
            }
            catch
            {
            }
            Demo = new Common().CheckDemo(numerSeryjny, Parametry.KodOdblokowania);
            SubWersja = Parametry.SubWersja;

            Application.Run(new Okna.MenuGlowne());
            ConnectionCE.Close();
        }

        /// <summary>
        /// Otwiera bazę; przy pierwszym uruchomieniu tworzy ją z tabelami z Common.
        /// </summary>
        public static void OtworzBaze()
        {
            string plik = ApplicationPath + "\\Zalvolia.sdf";
            bool nowa = !File.Exists(plik);
            if (nowa)
                new SqlCeEngine("Data Source=" + plik).CreateDatabase();
            ConnectionCE = new SqlCeConnection("Data Source=" + plik);
            ConnectionCE.Open();
            if (!nowa)
                return;
            Common c = new Common();
            foreach (string sql in new string[] { c.DefaultDokumenty, c.DefaultTowary, c.DefaultTowaryIndex, c.DefaultPozycje, c.DefaultKontrahenci })
            {
                SqlCeCommand cmd = new SqlCeCommand(sql, ConnectionCE);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
        }
    }
}
