using System.IO;

namespace Zalvolia.Tools
{
    public static class SprawdzNazwe
    {
        /// <summary>
        /// Nazwa pliku z numeru dokumentu: znaki niedozwolone w nazwie pliku zamienione na "_".
        /// Na przykład "PZ/12/2024" daje "PZ_12_2024.txt".
        /// </summary>
        public static string ZamienNazwe(string numer)
        {
            if (numer == "") return "";
            foreach (char c in "\\/:*?\"<>| ")
                numer = numer.Replace(c, '_');
            foreach (char c in Path.GetInvalidFileNameChars())
                numer = numer.Replace(c, '_');
            return numer + ".txt";
        }
    }
}
