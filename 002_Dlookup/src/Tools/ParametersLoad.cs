/*
 * Builds a Parameters object from the key=value text file novitaryzatorconfig.txt in the
 * executable's folder. Do reads the file line by line and uses Parser.Text to split each line at
 * "=" into a key and a value. Values whose key matches a known "parametry." name are copied or
 * converted into the object. A missing file, or any error while reading or converting, gives null
 * instead of a partly filled object.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Dlookup.Tools
{
    public static class ParametersLoad
    {
        public static Dlookup.Model.Parameters Do()
        {
            Dlookup.Model.Parameters results = new Model.Parameters();
            // The file name is joined straight onto Application.StartupPath, so the file must sit
            // beside the executable under exactly this name.
            string nazwaplikukonfiguracyjnego = Application.StartupPath + @"\novitaryzatorconfig.txt";

            //Sprawdzenie czy plik istnieje, jak nie zakoncz dzialanie
            if (!File.Exists(nazwaplikukonfiguracyjnego))
                return null;

            try
            {
                using (StreamReader sr = new StreamReader(nazwaplikukonfiguracyjnego))
                {
                    if (sr == null)
                        return null;
                    string tmp = string.Empty;
                    // Every key is checked against each line. A line without "=" gives an empty
                    // key and matches nothing. When a key repeats, the later line overwrites the
                    // earlier value. Keys must match exactly, so a space before "=" prevents a
                    // match.
                    while ((tmp = sr.ReadLine()) != null)
                    {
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

                        if (Parser.Text(tmp, "=", 0) == "parametry.EraseBefore")
                            results.EraseBefore = bool.Parse(Parser.Text(tmp, "=", 1));

                        if (Parser.Text(tmp, "=", 0) == "parametry.Schemat")
                            results.Schemat = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.ZwracaneDlugosciPol")
                            results.ZwracaneDlugosciPol = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.ZwracanePola")
                            results.ZwracanePola = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.ZwracaneSeparatorPol")
                            results.ZwracaneSeparatorPol = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.RemotePath")
                            results.RemotePath = Parser.Text(tmp, "=", 1);

                        if (Parser.Text(tmp, "=", 0) == "parametry.CenaOutGr")
                            results.CenaOutGr = bool.Parse(Parser.Text(tmp, "=", 1));
                    }
                }

                return results;
            }
            catch
            {
                return null;
            }
        }
        
    }
}
