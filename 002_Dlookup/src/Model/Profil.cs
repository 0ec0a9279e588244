namespace Dlookup.Model
{
    /// <summary>
    /// Profil pliku (profile\nazwa.ngp): kolumny pliku z towarami (numer kolumny, -1 = brak),
    /// separator, oraz pola, długości i separator zapisu dokumentu.
    /// </summary>
    public class Profil
    {
        public string nazwa_schematu = string.Empty;
        public string nazwa_pliku_in = string.Empty;
        public int pBarcode = -1;
        public int pCena = -1;
        public int pNazwa = -1;
        public int pStan = -1;
        public int pSymbol = -1;
        public int pPromocjaDo = -1;
        public string separator_in = ";";
        public string ZwracanePola = string.Empty;
        public string ZwracaneDlugosciPol = string.Empty;
        public string ZwracaneSeparatorPol = string.Empty;
        public bool CenaOutGr = false;
    }
}
