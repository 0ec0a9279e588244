/*
 * Holds every setting as a public static field and stores all of them as Name=value lines in a
 * .cfg file named after the assembly, in the program directory. Load and save both find fields by
 * reflection, so a new public static field is saved and loaded with no other change, and its name
 * is the key. LoadParameters returns false when the file is missing or a value fails to parse, and
 * Program then calls SaveParameters, which rewrites the file from the current values. Only bool
 * and int fields are parsed, and any other field receives the raw text.
 */
using System;
using System.IO;
using System.Reflection;

namespace Zalvolia
{
    /// <summary>
    /// Ustawienia programu, zapisywane w Zalvolia.cfg w katalogu programu jako linie Nazwa=wartość.
    /// </summary>
    public static class Parametry
    {
        public static bool LoadParameters()
        {
            // The file name comes from the assembly name, so renaming the executable changes which
            // cfg file is read.
            string appPath = Program.ApplicationPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";

            // A missing file leaves every default in place; the caller decides whether to write
            // them out.
            if (!File.Exists(appPath))
                return false;

            bool isSuccess = true;
            StreamReader srdr = new StreamReader(appPath);
            string RecsInFile = "";
            while ((RecsInFile = srdr.ReadLine()) != null)
            {
                string[] strings = RecsInFile.Split('=');

                // Every line is checked against all public fields. Unknown keys are ignored, and
                // fields absent from the file keep their defaults.
                foreach (FieldInfo info in typeof(Parametry).GetFields())
                {
                    if (info.Name == strings[0])
                    {
                        // The value is everything after the first '=', not strings[1], so values
                        // containing '=' survive; "PodgladDok=a=b" gives "a=b".
                        string strRecord = RecsInFile.Substring(info.Name.Length + 1);
                        try
                        {
                            // SaveParameters writes bools as "True"/"False", which bool.Parse
                            // reads back, and ints such as the negative colour values are written
                            // in a form int.Parse accepts.
                            if (info.FieldType == typeof(bool))
                                info.SetValue(null, bool.Parse(strRecord));
                            else if (info.FieldType == typeof(int))
                                info.SetValue(null, int.Parse(strRecord));
                            else
                                info.SetValue(null, strRecord);
                        }
                        catch
                        {
                            // A failed parse keeps the field's previous value but marks the whole
                            // load as failed, and reading continues with the next lines.
                            isSuccess = false;
                        }
                    }
                }
            }

            srdr.Close();

            return isSuccess;
        }

        public static bool SaveParameters()
        {
            bool success = true;
            try
            {
                string appPath = Program.ApplicationPath + "\\" + Assembly.GetExecutingAssembly().GetName().Name + ".cfg";
                // false means overwrite, so each save replaces the whole file instead of
                // appending.
                StreamWriter swtr = new StreamWriter(appPath, false);

                foreach (FieldInfo info in typeof(Parametry).GetFields())
                {
                    // The value is written through string concatenation, i.e. its ToString form,
                    // which LoadParameters parses back.
                    swtr.WriteLine(info.Name + "=" + info.GetValue(null));
                }
                swtr.Close();
            }
            catch
            {
                success = false;
            }

            return success;
        }

        // licencja i wersja
        public static string KodOdblokowania = "";
        /// <summary>
        /// At startup, SubWersja is copied into Program.SubWersja, and KodOdblokowania goes with
        /// the device serial number to Common.CheckDemo, which sets Program.Demo.
        /// </summary>
        public static string SubWersja = "";

        // dokumenty
        public static string AutoNazwa = "Towar nieznany";
        public static bool AktualizujStanMagazynu = false;
        public static bool AskBeforeDelete = true;
        public static bool DocAutoCounter = true;
        public static bool AllowColorDocs = false;
        /// <summary>
        /// Colours are stored as int, so they pass through the int branch of LoadParameters.
        /// </summary>
        public static int Clr_PZ = -3342388;
        public static int Clr_WZ = -13108;
        public static int Clr_FS = -3355393;
        public static int Clr_FZ = -52;
        public static int Clr_INW = -3342337;
        public static int Clr_Dowolny = -1;
        public static int Clr_Kompletacja = -6697729;
        /// <summary>
        /// Each column list has as many entries as its Szerokosci partner: four for the document
        /// view and five for the picking view.
        /// </summary>
        public static string PodgladDok = "id_pozycje,barcode,nazwa,ilosc";
        public static string PodgladDokSzerokosci = "0,90,90,50";
        public static string PodgladDokKomp = "id_pozycje,barcode,nazwa,ilosc,ilosckompletacja";
        public static string PodgladDokKompSzerokosci = "0,80,70,40,40";

        // formaty importu i eksportu
        public static string FormatTowary = "";
        public static string SeparatorTowary = ";";
        public static string FormatKontrahenci = "";
        public static string SeparatorKontrahenci = ";";
        public static string FormatDokumenty = "";
        public static string FormatDokumentyLength = "";
        public static string SeparatorDokumenty = ";";
        public static bool FormatDokumentyEDI = false;
        public static string FormatKompletIn = "";
        public static string SeparatorKompletIn = ";";
        public static string FormatKompletOut = "";
        public static string FormatKompletOutLength = "";
        public static string SeparatorKompletOut = ";";

        // transmisja z PC
        public static bool TransmisjaDefaultPC = true;
        public static bool TransmisjaUSB = false;
        public static string TransmisjaDefaultHost = "127.0.0.1";
        public static string TransmisjaUserHost = "127.0.0.1";
        // adres PC przy połączeniu przez USB (ActiveSync)
        public static string TransmisjaUSBAdres = "192.168.55.100";
        public static int TransmisjaDefaultPort = 8080;
        public static int TransmisjaTimeout = 3;
        public static bool DeleteAfterTransmission = false;

        // FTP
        public static string FTPHost = "127.0.0.1";
        public static int FTPPort = 21;
        public static string FTPUser = "";
        public static string FTPPassword = "";
        public static bool FTPPasive = true;
        public static string FTPSourceDir = "";
        public static string FTPResultDir = "";
        public static string FTPSourceFileName = "towary.txt";
        public static string FTPSourceFileName2 = "kontrahenci.txt";
        public static string FTPSourceFileName3 = "dokompletacji.txt";
        public static string FTPResultFileName = "dokumenty.txt";
        public static int FTPSNameMethod = 0;
        public static int FTPRNameMethod = 0;
        public static bool DeleteFileOnFtp = false;

        // SQL Server
        public static string SQL_Server = "";
        public static int SQL_Port = 0;
        public static string SQL_Database = "";
        public static string SQL_User = "";
        public static string SQL_Password = "";
        public static bool SQL_NTAuthority = false;
        public static string SQLQUERY_Towary = "";
        public static string SQLQUERY_Kontrahenci = "";

        // wydruk
        public static string LabelsTemplatesCatalogName = "Szablony";
        public static int dok_skrypt = 0;
        public static int dok_szerokosc = 80;
        public static int dok_repeatQTY = 1;
        public static bool dok_printEAN = true;
        public static string konf_drukarka_port = "";
        public static int konf_drukarka_baudrate = 9600;
        public static string PrinterIP = "127.0.0.1";
        public static int PrinterTCPPort = 9100;
    }
}
