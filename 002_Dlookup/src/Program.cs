using System;
using System.Windows.Forms;

namespace Dlookup
{
    static class Program
    {
        /// <summary>
        /// Plik z towarami do wysłania na terminal.
        /// </summary>
        public static string PlikTekstowyBaza = "";
        /// <summary>
        /// Plik dokumentu odebranego z terminala, albo początek nazw plików przy zapisie plik po pliku.
        /// </summary>
        public static string PlikTekstowyDok = "";
        public static Dlookup.Model.Profil Profil;
        public static Dlookup.Model.Parameters Parameters;

        /// <summary>
        /// Dlookup.exe wyslij|odbierz|pliki PROFIL [PLIK] [txt]
        ///   wyslij: PC -> terminal, PLIK z towarami (txt: plik wysyłany bez zmian);
        ///   odbierz: terminal -> PC, dokument do PLIK (txt: zapis tego, co przyszło);
        ///   pliki: terminal -> PC, każdy dokument do PLIK + numer dokumentu + ".txt".
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length < 2 || Array.IndexOf(new string[] { "wyslij", "odbierz", "pliki" }, args[0]) < 0)
            {
                MessageBox.Show("Dlookup wyslij|odbierz|pliki PROFIL [PLIK] [txt]", "Dlookup");
                return;
            }
            Parameters = Tools.ParametersLoad.Do();
            if (Parameters == null)
            {
                MessageBox.Show("Nie można odczytać pliku konfiguracyjnego novitaryzatorconfig.txt", "Dlookup");
                return;
            }
            Profil = Tools.ProfilLoad.Do(args[1]);
            if (Profil == null)
            {
                MessageBox.Show("Nie można odczytać profilu " + args[1], "Dlookup");
                return;
            }
            bool tekst = args.Length > 3 && args[3] == "txt";
            Form okno;
            DelegacjaTransmisji transmisja;
            if (args[0] == "wyslij")
            {
                PlikTekstowyBaza = args.Length > 2 ? args[2] : "";
                Form1 form1 = new Form1();
                form1.TextFile = tekst;
                form1.label_profil.Text += " " + args[1];
                form1.label_baza.Text += " " + PlikTekstowyBaza;
                okno = form1;
                transmisja = form1.RozpocznijTransmisje;
            }
            else
            {
                PlikTekstowyDok = args.Length > 2 ? args[2] : "";
                Form2 form2 = new Form2();
                form2.TextFile = tekst;
                form2.label_profil.Text += " " + args[1];
                form2.label_baza.Text += " " + PlikTekstowyDok;
                okno = form2;
                transmisja = args[0] == "pliki" ? new DelegacjaTransmisji(form2.RozpocznijTransmisjeFileByFile) : form2.RozpocznijTransmisje2;
            }
            okno.Shown += (s, e) => okno.BeginInvoke(transmisja);
            Application.Run(okno);
        }
    }
}
