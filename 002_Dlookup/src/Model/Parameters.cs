namespace Dlookup.Model
{
    /// <summary>
    /// Konfiguracja programu (novitaryzatorconfig.txt): pola profilu oraz schemat, kasowanie
    /// przed importem i ścieżka zdalna.
    /// </summary>
    public class Parameters : Profil
    {
        public bool EraseBefore = false;
        public string Schemat = string.Empty;
        public string RemotePath = string.Empty;
    }
}
