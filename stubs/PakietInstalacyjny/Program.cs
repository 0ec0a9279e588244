// Stand-in for the install packages that 004_Instalator runs (Zalvolia2_Desktop.exe,
// Zalvolia2_WinCE.exe; not in the project). It installs nothing: it appends its own name and the
// arguments it was given to instalacja.log beside itself, then ends.
using System;
using System.IO;
using System.Reflection;

static class PakietInstalacyjny
{
    static void Main(string[] args)
    {
        string sciezka = Assembly.GetEntryAssembly().Location;
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(sciezka), "instalacja.log"),
            Path.GetFileName(sciezka) + " " + string.Join(" ", args) + Environment.NewLine);
    }
}
