/*
 * Loads a named profile from profile\<nazwa>.ngp under the executable's folder into a Profil
 * object. It uses the same line-by-line key=value matching through Parser.Text as the parameters
 * loader, but over a smaller set of keys plus the unprefixed nazwa_schematu key. A missing file,
 * or any error while reading or converting, gives null.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Dlookup.Tools
{
    /// <summary>
    /// Klasa do ladowania profilu na podstawie podanej nazwy.
    /// </summary>
    public static class ProfilLoad
    {
        public static Dlookup.Model.Profil Do(string nazwa)
        {
            Dlookup.Model.Profil results = new Dlookup.Model.Profil();
            // nazwa is inserted as given, so it must be the bare name without the extension; for
            // example, "sklep" reads profile\sklep.ngp.
            string nazwaplikukonfiguracyjnego = Application.StartupPath + @"\profile\" + nazwa + ".ngp";

            if (!File.Exists(nazwaplikukonfiguracyjnego))
                return null;

            try
            {
                using (StreamReader sr = new StreamReader(nazwaplikukonfiguracyjnego))
                {
                    if (sr == null)
                        return null;
                    string tmp = string.Empty;
                    while ((tmp = sr.ReadLine()) != null)
                    {
                        // Only this key lacks the "parametry." prefix. Keys not listed here, such
                        // as parametry.EraseBefore or parametry.RemotePath, are ignored in a
                        // profile file.
                        if (Parser.Text(tmp, "=", 0) == "nazwa_schematu")
                            results.nazwa_schematu = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.nazwa_pliku_in")
                            results.nazwa_pliku_in = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.pBarcode")
                            results.pBarcode = Int32.Parse(Parser.Text(tmp, "=", 1));

                        if (Parser.Text(tmp, "=", 0) == "parametry.pCena")
                            results.pCena = Int32.Parse(Parser.Text(tmp, "=", 1));

                        if (Parser.Text(tmp, "=", 0) == "parametry.pNazwa")
                            results.pNazwa = Int32.Parse(Parser.Text(tmp, "=", 1));

                        if (Parser.Text(tmp, "=", 0) == "parametry.pStan")
                            results.pStan = Int32.Parse(Parser.Text(tmp, "=", 1));

                        if (Parser.Text(tmp, "=", 0) == "parametry.pSymbol")
                            results.pSymbol = Int32.Parse(Parser.Text(tmp, "=", 1));

                        if (Parser.Text(tmp, "=", 0) == "parametry.pPromocjaDo")
                            results.pPromocjaDo = Int32.Parse(Parser.Text(tmp, "=", 1));

                        if (Parser.Text(tmp, "=", 0) == "parametry.separator_in")
                            results.separator_in = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.ZwracaneDlugosciPol")
                            results.ZwracaneDlugosciPol = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.ZwracanePola")
                            results.ZwracanePola = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.ZwracaneSeparatorPol")
                            results.ZwracaneSeparatorPol = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.CenaOutGr")
                            results.CenaOutGr = bool.Parse(Parser.Text(tmp, "=", 1));
                    }
                }
            }
            catch
            {
                // Any exception discards the partly filled object, so callers get either a
                // complete read or null.
                results = null;
            }

            return results;
        }
    }
}
