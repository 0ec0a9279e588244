using System;
using System.Windows.Forms;

namespace Dlookup.Tools
{
    /// <summary>
    /// Klasa zawiera funkcje, ktore pozwalaja na parsowanie lancuchow znakow
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Funkcja sluzace do wyciagniecia tekstu ze zmiennej string
        /// </summary>
        /// <param name="tresc">Tresc stringa</param>
        /// <param name="separator">Separator wedlug ktory czytany jest teks</param>
        /// <param name="nr_pola">Numer pola do zwrocenia</param>
        /// <returns>Zwraca lancuch ze stringa</returns>
        public static string Text(string tresc, string separator, int nr_pola)
        {
            // pola holds at most 20 fields. nr_pola must be below 20 and the line must contain
            // that field, because the read at the end is outside the try.
            string[] pola= new string[20];
	        int start_pola = 0;
	        int koniec_pola = 0;
	        string result;

            try
            {
                if (tresc.IndexOf(separator, 0) == -1)
                    return string.Empty;

                // Field 0 is everything before the first separator. For example, "klucz=wartosc"
                // gives "klucz".
                if (nr_pola == 0)
                    return tresc.Substring(0, tresc.IndexOf(separator, 0)).Replace(separator, string.Empty);

                //Dodaje separator na koncu wiersza, dzieki temu juz odczytuje ostatni element
                tresc += separator;

                for (int i = 0; i < tresc.Length; i++)
                {
                    //Sprawdzenie czy nastapil kolejny znak separatora
                    if (tresc.Substring(i, 1).Equals(separator))
                    {
                        pola[koniec_pola] = tresc.Substring(start_pola, i - start_pola);
                        // start_pola points at the separator itself, so every field after the
                        // first begins with it, and the Replace below strips it. For example,
                        // "a=b" becomes "a=b=", field 1 is "=b" and "b" is returned.
                        start_pola = i;
                        koniec_pola = koniec_pola + 1;
                        if (koniec_pola > nr_pola)
                            break;
                    }
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
            
	        result = pola[nr_pola].Replace(separator,"");
                
            // Only trailing spaces are removed; leading spaces and tabs stay.
            return(result.TrimEnd(' '));
        }
    }
}
