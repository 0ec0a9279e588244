namespace Dlookup
{
    public class Procedury
    {
        /// <summary>
        /// Pola wiersza rozdzielone separatorem, w tablicy o rozmiarze wzorca; pola, których w
        /// wierszu nie ma, mają wartość ze wzorca, pola ponad jego rozmiar są pomijane.
        /// </summary>
        public string[] ExplodeText2(string tekst, string separator, string[] wzorzec)
        {
            string[] wynik = (string[])wzorzec.Clone();
            string[] pola = tekst.Split(new string[] { separator }, System.StringSplitOptions.None);
            for (int i = 0; i < pola.Length && i < wynik.Length; i++)
                wynik[i] = pola[i];
            return wynik;
        }

        /// <summary>
        /// Długość pola z jednego znaku profilu: cyfra 1-9 lub litera (A=10 ... Z=35); "-", "0" i
        /// inne znaki to -1, czyli pole bez dopełnienia.
        /// </summary>
        public int DlugoscPolaDoZapisu(string znak)
        {
            int dlugosc = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(znak.ToUpper());
            return znak.Length == 1 && dlugosc > 0 ? dlugosc : -1;
        }

        /// <summary>
        /// Pole przycięte albo dopełnione spacjami do długości: z prawej (do_lewej = true) albo z
        /// lewej.
        /// </summary>
        public string formatuj_pole(string pole, int dlugosc, bool do_lewej)
        {
            if (pole.Length > dlugosc)
                return pole.Substring(0, dlugosc);
            return do_lewej ? pole.PadRight(dlugosc) : pole.PadLeft(dlugosc);
        }
    }
}
