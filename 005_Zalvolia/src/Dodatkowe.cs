/*
 * Helpers for a handheld Windows CE forms app. They build column layouts for `ListView` tables and
 * fill the lists from SQL Server CE readers or data tables. They also give scan feedback by beeper
 * or WAV file, make MD5 hex strings, format dates and fixed-width fields, and read and write a
 * semicolon-separated user list beside the executable. Export methods write document positions to
 * a delimited text file for FTP. The layout from `UstalKolumnyDoWyswietlenia` is meant to be
 * passed to `FillListView`, whose command must return one column per layout entry, in the same
 * order, starting with the id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Reflection;

namespace Zalvolia
{
    public class Dodatkowe
    {
        /// <summary>
        /// Bit values passed as the state argument of `SHFullScreen`; each show/hide pair uses
        /// separate bits, so several can be OR-ed together in one call.
        /// </summary>
        public enum FullScreenFlags
        {
            ShowTaskbar = 0x0001,
            HideTaskbar = 0x0002,
            ShowSipButton = 0x0004,
            HideSipButton = 0x0008,
            ShowStartIcon = 0x0010,
            HideStartIcon = 0x0020
        }

        /// <summary>
        /// Platform sound call from the Windows CE core library; the flags argument takes the
        /// values of the private `Flags` enum.
        /// </summary>
        [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern int WCE_PlaySound(string szSound, IntPtr hMod, int flags);
        [DllImport("aygshell.dll", SetLastError = true)]
        private static extern bool SHFullScreen(IntPtr hwnd, int state);

        /// <summary>
        /// One `ListView` column: its header text and its pixel width.
        /// </summary>
        public class wyswietlane_kolumny
        {
            public int Width;
            public string Nazwa;
        }

        /// <summary>
        /// Chooses the column count for the table type (3, 4, 5 or 6; 5 by default) and fills names
        /// and widths for the known types. Column 0 is always "id" with width 0, so the row key
        /// rides in the item text without showing. A type with no branch below gets five entries
        /// whose columns 1 to 4 have a null name and width 0.
        /// </summary>
        public wyswietlane_kolumny[] UstalKolumnyDoWyswietlenia(Enums.enumTypListView typ_tabeli)
        {
            int kolumny = 5;
            if (typ_tabeli == Enums.enumTypListView.IstniejaceDokumentySkrocony)
                kolumny = 4;
            if (typ_tabeli == Enums.enumTypListView.Kontrola1)
                kolumny = 6;
            if (typ_tabeli == Enums.enumTypListView.Kompletacja_Nazwa_Ilosc_IloscOrg)
                kolumny = 6;
            if (typ_tabeli == Enums.enumTypListView.NazwaIlosc)
                kolumny = 3;
            // Only the slots up to the chosen count are created, so each branch below may touch
            // only indexes below its own count; for example, `NazwaIlosc` has 3 columns and sets
            // only indexes 1 and 2.
            wyswietlane_kolumny[] wyswietl_kolumny = new wyswietlane_kolumny[kolumny];
            wyswietl_kolumny[0] = new wyswietlane_kolumny();
            wyswietl_kolumny[1] = new wyswietlane_kolumny();
            wyswietl_kolumny[2] = new wyswietlane_kolumny();
            if (kolumny > 3)
                wyswietl_kolumny[3] = new wyswietlane_kolumny();
            if (kolumny > 4)
                wyswietl_kolumny[4] = new wyswietlane_kolumny();
            if (kolumny > 5)
                wyswietl_kolumny[5] = new wyswietlane_kolumny();
            wyswietl_kolumny[0].Nazwa = "id";
            wyswietl_kolumny[0].Width = 0;
            // Columns set to width 0 (such as Nazwa and Cena here) still exist in the list and
            // receive their reader values, but take no screen space.
            if (typ_tabeli == Enums.enumTypListView.KodIlosc)
            {
                wyswietl_kolumny[1].Nazwa = "Kod";
                wyswietl_kolumny[1].Width = 140;
                wyswietl_kolumny[2].Nazwa = "Nazwa";
                wyswietl_kolumny[2].Width = 0;
                wyswietl_kolumny[3].Nazwa = "Cena";
                wyswietl_kolumny[3].Width = 0;
                wyswietl_kolumny[4].Nazwa = "Ilość";
                wyswietl_kolumny[4].Width = 60;
            }
            if (typ_tabeli == Enums.enumTypListView.NazwaIlosc)
            {
                wyswietl_kolumny[1].Nazwa = "Nazwa";
                wyswietl_kolumny[1].Width = 204;
                wyswietl_kolumny[2].Nazwa = "Ilość";
                wyswietl_kolumny[2].Width = 36;
            }
            if (typ_tabeli == Enums.enumTypListView.IstniejaceDokumenty)
            {
                wyswietl_kolumny[1].Nazwa = "Nazwa";
                wyswietl_kolumny[1].Width = 80;
                wyswietl_kolumny[2].Nazwa = "Typ";
                wyswietl_kolumny[2].Width = 30;
                wyswietl_kolumny[3].Nazwa = "Kontrahent";
                wyswietl_kolumny[3].Width = 0;
                wyswietl_kolumny[4].Nazwa = "Utworzony";
                wyswietl_kolumny[4].Width = 40;
            }
            if (typ_tabeli == Enums.enumTypListView.IstniejaceDokumentySkrocony)
            {
                wyswietl_kolumny[1].Nazwa = "Nazwa";
                wyswietl_kolumny[1].Width = 80;
                wyswietl_kolumny[2].Nazwa = "Typ";
                wyswietl_kolumny[2].Width = 40;
                wyswietl_kolumny[3].Nazwa = "Utworzony";
                wyswietl_kolumny[3].Width = 110;
            }
            if (typ_tabeli == Enums.enumTypListView.TowaryWDokumencie)
            {
                wyswietl_kolumny[1].Nazwa = "Kod";
                wyswietl_kolumny[1].Width = 70;
                wyswietl_kolumny[2].Nazwa = "Nazwa";
                wyswietl_kolumny[2].Width = 70;
                wyswietl_kolumny[3].Nazwa = "Cena";
                wyswietl_kolumny[3].Width = 40;
                wyswietl_kolumny[4].Nazwa = "Ilość";
                wyswietl_kolumny[4].Width = 40;
            }
            if (typ_tabeli == Enums.enumTypListView.TowaryWDokumencieSkrocony)
            {
                wyswietl_kolumny[1].Nazwa = "Kod";
                wyswietl_kolumny[1].Width = 85;
                wyswietl_kolumny[2].Nazwa = "Nazwa";
                wyswietl_kolumny[2].Width = 85;
                wyswietl_kolumny[3].Nazwa = "Cena";
                wyswietl_kolumny[3].Width = 0;
                wyswietl_kolumny[4].Nazwa = "Ilość";
                wyswietl_kolumny[4].Width = 70;
            }
            // The two six-column layouts add "Ilość dok." at index 5 beside "Ilość", giving two
            // quantity columns side by side.
            if (typ_tabeli == Enums.enumTypListView.Kontrola1)
            {
                wyswietl_kolumny[0].Nazwa = "id";
                wyswietl_kolumny[0].Width = 0;
                wyswietl_kolumny[1].Nazwa = "Kod";
                wyswietl_kolumny[1].Width = 70;
                wyswietl_kolumny[2].Nazwa = "Nazwa";
                wyswietl_kolumny[2].Width = 70;
                wyswietl_kolumny[3].Nazwa = "Cena";
                wyswietl_kolumny[3].Width = 0;
                wyswietl_kolumny[4].Nazwa = "Ilość";
                wyswietl_kolumny[4].Width = 40;
                wyswietl_kolumny[5].Nazwa = "Ilość dok.";
                wyswietl_kolumny[5].Width = 40;
            }
            if (typ_tabeli == Enums.enumTypListView.Kompletacja_Nazwa_Ilosc_IloscOrg)
            {
                wyswietl_kolumny[0].Nazwa = "id";
                wyswietl_kolumny[0].Width = 0;
                wyswietl_kolumny[1].Nazwa = "Kod";
                wyswietl_kolumny[1].Width = 0;
                wyswietl_kolumny[2].Nazwa = "Nazwa";
                wyswietl_kolumny[2].Width = 140;
                wyswietl_kolumny[3].Nazwa = "Cena";
                wyswietl_kolumny[3].Width = 0;
                wyswietl_kolumny[4].Nazwa = "Ilość";
                wyswietl_kolumny[4].Width = 40;
                wyswietl_kolumny[5].Nazwa = "Ilość dok.";
                wyswietl_kolumny[5].Width = 40;
            }
            return wyswietl_kolumny;
        }

        /// <summary>
        /// Rebuilds the list from scratch: it clears items and columns, adds one column per layout
        /// entry, then adds one row per reader row. It returns the number of rows loaded.
        /// `ResizeToFull` is not read.
        /// </summary>
        public int FillListView(ListView lista, SqlCeCommand command, wyswietlane_kolumny[] kolumny,
            bool ResizeToFull)
        {
            // The list is hidden and its layout suspended while rows are added, so it does not
            // repaint once per item.
            lista.Visible = false;
            lista.SuspendLayout();
            lista.Items.Clear();
            lista.Columns.Clear();
            for (int i = 0; i < kolumny.Length; i++)
                lista.Columns.Add(kolumny[i].Nazwa, kolumny[i].Width, HorizontalAlignment.Left);
            SqlCeDataReader cszs = command.ExecuteReader();
            while (cszs.Read())
            {
                ListViewItem it = new ListViewItem();
                // Reader column 0 becomes the item text (the hidden "id" column), and reader
                // columns 1 to n-1 become sub-items. With a 5-entry layout, the reader must supply
                // at least 5 columns; any extra columns are ignored.
                it.Text = cszs[0].ToString();
                for (int i = 0; i < kolumny.Length - 1; i++)
                {
                    it.SubItems.Add(cszs[1 + i].ToString());
                }
                lista.Items.Add(it);
            }
            lista.ResumeLayout();
            lista.Visible = true;
            // The reader is closed only after the list is shown again. Its connection stays owned
            // by the caller's command.
            cszs.Close();
            cszs.Dispose();
            return lista.Items.Count;
        }

        /// <summary>
        /// Builds the lowercase hex MD5 of the input, keeping only the bytes whose two hex digits
        /// are both decimal digits. For example, byte 0x42 gives "42" and is kept, while 0x3F gives
        /// "3f", which fails `int.Parse`, and is skipped. The result therefore has an even length
        /// between 0 and 32 made only of digits. A null input returns the fixed "11", and any
        /// hashing error yields whatever was built so far.
        /// </summary>
        public string getMd5HashOnlyNumbers(string input)
        {
            if (input == null)
                return "11";
            StringBuilder sBuilder = new StringBuilder();
            try
            {
                MD5 md5Hash = MD5.Create();
                // `Encoding.Default` is the device's ANSI code page, so non-ASCII input can hash
                // differently on systems with different default code pages.
                byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
                for (int i = 0; i < data.Length; i++)
                {
                    try
                    {
                        int test = int.Parse(data[i].ToString("x2"));
                        sBuilder.Append(data[i].ToString("x2"));
                    }
                    catch 
                    {
                    }
                }
            }
            catch
            {
            }
            return sBuilder.ToString();
        }
        /// <summary>
        /// Full MD5 of the input as 32 uppercase hex characters, two per byte of the 16-byte
        /// digest, using the same `Encoding.Default` byte conversion as the digits-only variant.
        /// </summary>
        public string getMd5Hash(string input)
        {
            MD5 md5Hash = MD5.Create();
            byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
                sBuilder.Append(data[i].ToString("x2").ToUpper());
            return sBuilder.ToString();
        }

        private enum Flags
        {
            SND_SYNC = 0, // play synchronously (default)
            SND_ASYNC = 1, // play asynchronously
            SND_LOOP = 8,  // loop the sound until next sndPlaySound
            SND_FILENAME = 0x00020000, /* name is file name */
        }

        /// <summary>
        /// Starts playing a WAV file and returns at once. An empty name does nothing, and errors
        /// from the platform call are swallowed.
        /// </summary>
        public void PlaySound(string filename)
        {
            if (filename.Equals(""))
                return;
            try
            {
                // `SND_FILENAME` makes the string a file path, and `SND_ASYNC` keeps the caller
                // from waiting for playback to end.
                WCE_PlaySound(filename, IntPtr.Zero, (int)Flags.SND_ASYNC | (int)Flags.SND_FILENAME);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gives feedback for a scan result. When `beeper` is true, it drives the device beeper:
        /// two 100 ms beeps at 3000 for found, or one 600 ms beep at 3200 for not found. Otherwise
        /// it plays found.wav or nofound.wav from the program's folder. All failures are silent.
        /// </summary>
        public void Beeper(bool found, bool beeper)
        {
            int bFreq;
            int bTime;
            int bNumBeeps;
            if (beeper)
            {
                if (found)
                {
                    bFreq = 3000;
                    bTime = 100;
                    bNumBeeps = 2;
                }
                else
                {
                    bFreq = 3200;
                    bTime = 600;
                    bNumBeeps = 1;
                }
                try
                {
                    velrara.device.Beeper bdev = new velrara.device.Beeper();
                    bdev.Frequency = bFreq;
                    bdev.Time = bTime;
                    // The 50 ms sleep after each beep separates the two "found" beeps so they are
                    // heard as two.
                    for (int i = 0; i < bNumBeeps; i++)
                    {
                        bdev.Beep();
                        Thread.Sleep(50);
                    }
                    bdev.Dispose();
                }
                catch 
                { 
                }
            }
            else
            {
                // `CodeBase` is a URI-style location; on Windows CE its directory is usable as is,
                // while on other platforms the "file:\\" prefix has to be stripped to get a file
                // path.
                string filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                if (System.Environment.OSVersion.Platform != PlatformID.WinCE)
                    filename = filename.Replace("file:\\", "");
                if (found)
                    filename += "\\found.wav";
                else
                    filename += "\\nofound.wav";
                try
                {
                    PlaySound(filename);
                }
                catch
                {
                }
            }
        }

        public void ResizeForm(System.Windows.Forms.Form forma)
        {
        }

        public void ResizeForm(System.Windows.Forms.UserControl forma)
        {
        }

        /// <summary>
        /// Replaces the nine Polish accented letters, lower and upper case, with their plain ASCII
        /// base letters (both ż and ź become z). All other characters pass through unchanged.
        /// </summary>
        public string UsunPolskieLitery(string input)
        {
            input = input.Replace("ą", "a");
            input = input.Replace("ć", "c");
            input = input.Replace("ę", "e");
            input = input.Replace("ł", "l");
            input = input.Replace("ń", "n");
            input = input.Replace("ó", "o");
            input = input.Replace("ś", "s");
            input = input.Replace("ż", "z");
            input = input.Replace("ź", "z");

            input = input.Replace("Ą", "A");
            input = input.Replace("Ć", "C");
            input = input.Replace("Ę", "E");
            input = input.Replace("Ł", "L");
            input = input.Replace("Ń", "N");
            input = input.Replace("Ó", "O");
            input = input.Replace("Ś", "S");
            input = input.Replace("Ż", "Z");
            input = input.Replace("Ź", "Z");
            return input;
        }

        /// <summary>
        /// Returns the current local date as year-month-day with dashes, plus "_" and the hour,
        /// minute and second run together when `czas` is true. Hours use the 24-hour clock.
        /// </summary>
        public string KtoryDzien(bool czas)
        {            
            string D1 = "";
            // Each part starts as "00" and keeps its last two characters after the number is
            // appended, which zero-pads to two digits. For example, month 3 gives "003" and then
            // "03", and minute 45 gives "0045" and then "45". The year is not padded.
            string D2 = "00";
            string D3 = "00";
            string D4 = "00";
            string D5 = "00";
            string D6 = "00";
            string ret;
            // One reading of the clock for all parts.
            DateTime teraz = DateTime.Now;
            D1 = D1 + teraz.Year.ToString();
            D2 = D2 + teraz.Month.ToString();
            D2 = D2.Substring(D2.Length - 2, 2);
            D3 = D3 + teraz.Day.ToString();
            D3 = D3.Substring(D3.Length - 2, 2);
            D4 = D4 + teraz.Hour.ToString();
            D4 = D4.Substring(D4.Length - 2, 2);
            D5 = D5 + teraz.Minute.ToString();
            D5 = D5.Substring(D5.Length - 2, 2);
            D6 = D6 + teraz.Second.ToString();
            D6 = D6.Substring(D6.Length - 2, 2);
            if(czas)
                ret = D1 + "-" + D2 + "-" + D3 + "_" +D4 + D5 + D6;
            else
                ret = D1 + "-" + D2 + "-" + D3;
            return ret;
        }

        /// <summary>
        /// Fits text to exactly `length` characters: shorter text is padded with spaces on the
        /// right, and longer text is cut. For example, "abc" with 5 gives "abc  ", and "abcdef"
        /// with 4 gives "abcd". Null or empty input returns "" without padding.
        /// </summary>
        public string formatuj_pole(string pole, int length)
        {
            string ret = "";
            if (pole == null)
                return ret;
            if (pole == "")
                return ret;
            if (pole.Length == length)
                return pole;
            if (pole.Length < length)
                return pole.PadRight(length, ' ');
            else
                return pole.Substring(0, length);
        }

        /// <summary>
        /// Reads users.txt from the program's folder, one user per line as identifier;name;pin. A
        /// missing file or any read error gives the list loaded so far, possibly empty.
        /// </summary>
        public List<strusers> LoadUsers()
        {
            List<strusers> users = new List<strusers>();
            try
            {
                string filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\users.txt";
                // The path is tried first as built from `CodeBase`, then with the "file:\\" prefix
                // removed, so the same code finds the file both on the device and on a desktop
                // system.
                string filename2 = filename.Replace("file:\\", "");
                if (!File.Exists(filename))
                    filename = filename2;
                if (!File.Exists(filename))
                    return users;
                StreamReader sr = new StreamReader(filename);
                if (sr == null)
                    return users;
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    try
                    {
                        // A line with fewer than three fields throws on `k[1]` or `k[2]` and is
                        // skipped by the empty catch. Fields after the third are ignored.
                        string[] k = line.Split(';');
                        strusers u = new strusers();
                        u.identyfikator = k[0];
                        u.nazwa = k[1];
                        u.pin = k[2];
                        users.Add(u);
                    }
                    catch 
                    {
                    }
                }
                sr.Close();
            }
            catch
            {
            }
            return users;
        }

        /// <summary>
        /// Overwrites users.txt with one identifier;name;pin line per user, the format `LoadUsers`
        /// reads back. It resolves the path the same way as `LoadUsers`, and errors are swallowed.
        /// </summary>
        public void SaveUsers(List<strusers> users)
        {
            try
            {
                string filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\users.txt";
                string filename2 = filename.Replace("file:\\", "");
                if (!File.Exists(filename))
                    filename = filename2;
                // `false` means the file is replaced, not appended to, so the list passed in
                // becomes the whole stored user set.
                StreamWriter sw = new StreamWriter(filename, false);
                if (sw == null)
                    return;
                string line;
                foreach (strusers u in users)
                {
                    line = u.identyfikator + ";";
                    line += u.nazwa + ";";
                    line += u.pin;
                    sw.WriteLine(line);
                }
                sw.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs a SELECT through a data adapter into a new table. Any error is swallowed, and the
        /// table is returned empty or as far as it was filled, so callers cannot tell a failed
        /// query from an empty result.
        /// </summary>
        public System.Data.DataTable FillDataTableSQL(SqlCeConnection connection, string selectCommand)
        {
            System.Data.DataTable datatable = new System.Data.DataTable();
            try
            {
                SqlCeDataAdapter da = new SqlCeDataAdapter(selectCommand, connection);
                // The invariant locale makes sorting and filtering on the table independent of the
                // device's regional settings.
                datatable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                da.Fill(datatable);
            }
            catch
            {
            }
            return datatable;
        }

        /// <summary>
        /// Same as the overload above, but takes a ready command, so parameters and connection come
        /// from the caller.
        /// </summary>
        public System.Data.DataTable FillDataTableSQL(SqlCeCommand selectCommand)
        {
            System.Data.DataTable datatable = new System.Data.DataTable();
            try
            {
                SqlCeDataAdapter da = new SqlCeDataAdapter(selectCommand);
                datatable.Locale = System.Globalization.CultureInfo.InvariantCulture;
                da.Fill(datatable);
            }
            catch
            {
            }
            return datatable;
        }

        /// <summary>
        /// Selects the first combo item whose first data column, as text, equals `value`. The combo
        /// items must be `DataRowView` rows (a combo bound to a data table), or the cast in the
        /// loop throws. If nothing matches, the current selection stays as it is.
        /// </summary>
        public void ComboBoxSetSelectedValue(ComboBox combo, string value)
        {
            foreach (System.Data.DataRowView item in combo.Items)
            {
                if (item.Row.ItemArray[0].ToString() == value)
                {
                    combo.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Exports all positions of all documents to a delimited text file. It returns 1 when rows
        /// were written, 0 when the query ran but gave no rows, and -1 when the file could not be
        /// opened or reading or writing failed.
        /// </summary>
        public int PrzygotujDokumentyFTP(string nazwa_pliku)
        {
            int czy_dobrze = 0;
            SqlCeCommand command = new SqlCeCommand(
                "select d.nr_dokumentu,p.barcode,p.nazwa,p.cena,p.ilosc,p.pole01,p.pole02,p.ilosc_wzor FROM dokumenty d join pozycje p on d.id_dokumentu=p.id_dokumentu", Parametry.DBTowary);
            SqlCeDataReader rd = null;
            int il = 0;
            StreamWriter sw = null;
            try
            {
                // Code page 1250 is tried first. If the writer cannot be created with it, the file
                // is opened again with 1252, and if both fail the method returns -1 before
                // touching the database.
                sw = new StreamWriter(nazwa_pliku, false, Encoding.GetEncoding(1250));
            }
            catch
            {
                try
                {
                    sw = new StreamWriter(nazwa_pliku, false, Encoding.GetEncoding(1252));
                }
                catch
                {
                }
            }
            if (sw == null)
                return -1;
            string separator = Parametry.FTPSeparator;
            // The setting "[TAB]" stands for a tab character, since a tab cannot easily be typed
            // into the settings.
            if (separator == "[TAB]")
                separator = "\t";
            try
            {
                rd = command.ExecuteReader();
                string line = "";
                while (rd.Read())
                {
                    line = "";
                    // Each character of `Parametry.FTPFormat` appends one field in the order
                    // given. The letters d, b, n, c, i, 1 and 2 map to document number, barcode,
                    // name, price, quantity, and the two extra fields. Any other character adds
                    // nothing.
                    foreach (char c in Parametry.FTPFormat)
                    {
                        if (c == 'd')
                            line += rd.GetString(0) + separator;
                        if (c == 'b')
                            line += rd.GetString(1) + separator;
                        if (c == 'n')
                            line += rd.GetString(2) + separator;
                        // Decimals are formatted with the current culture and then have commas
                        // replaced by dots, so the file always uses a dot as the decimal mark.
                        if (c == 'c')
                            line += rd.GetDecimal(3).ToString().Replace(",", ".") + separator;
                        if (c == 'i')
                            line += rd.GetDecimal(4).ToString().Replace(",", ".") + separator;
                        if (c == '1')
                            line += rd.GetString(5) + separator;
                        if (c == '2')
                            line += rd.GetString(6) + separator;
                    }
                    il++;
                    // Drops the last character, the separator after the final field. For example,
                    // format "bi" with separator ";" builds "barcode;3.5;" and writes
                    // "barcode;3.5".
                    line = line.Substring(0, line.Length - 1);
                    sw.WriteLine(line);
                }
                rd.Close();
                czy_dobrze = 1;
            }
            catch
            {
                czy_dobrze = -1;
            }
            // The writer and reader are closed in separate try blocks so the file is released even
            // after a read error. The second `rd.Close` covers the case where the loop threw
            // before closing the reader.
            try
            {
                sw.Close();
            }
            catch
            {
            }
            try
            {
                rd.Close();
            }
            catch
            {
            }
            command.Dispose();
            // A run that wrote no rows without an error reports 0, so callers can tell "nothing to
            // send" apart from success (1) and failure (-1).
            if (il == 0 && czy_dobrze == 1)
                czy_dobrze = 0;
            return czy_dobrze;
        }

        /// <summary>
        /// Same export as the overload above, limited to the positions of one document. The same 1
        /// / 0 / -1 result rules apply.
        /// </summary>
        public int PrzygotujDokumentyFTP(string nazwa_pliku, int IdDokumentu)
        {
            int czy_dobrze = 0;
            // The document id is an integer turned into text, so only digits and a possible minus
            // sign enter the WHERE clause.
            SqlCeCommand command = new SqlCeCommand(
                "select d.nr_dokumentu,p.barcode,p.nazwa,p.cena,p.ilosc,p.pole01,p.pole02,p.ilosc_wzor FROM dokumenty d join pozycje p on d.id_dokumentu=p.id_dokumentu" +
                    " WHERE p.id_dokumentu=" + IdDokumentu.ToString(), Parametry.DBTowary);
            SqlCeDataReader rd = null;
            int il = 0;
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(nazwa_pliku, false, Encoding.GetEncoding(1250));
            }
            catch
            {
                try
                {
                    sw = new StreamWriter(nazwa_pliku, false, Encoding.GetEncoding(1252));
                }
                catch
                {
                }
            }
            if (sw == null)
                return -1;
            string separator = Parametry.FTPSeparator;
            if (separator == "[TAB]")
                separator = "\t";
            try
            {
                rd = command.ExecuteReader();
                string line = "";
                while (rd.Read())
                {
                    line = "";
                    foreach (char c in Parametry.FTPFormat)
                    {
                        if (c == 'd')
                            line += rd.GetString(0) + separator;
                        if (c == 'b')
                            line += rd.GetString(1) + separator;
                        if (c == 'n')
                            line += rd.GetString(2) + separator;
                        if (c == 'c')
                            line += rd.GetDecimal(3).ToString().Replace(",", ".") + separator;
                        if (c == 'i')
                            line += rd.GetDecimal(4).ToString().Replace(",", ".") + separator;
                        if (c == '1')
                            line += rd.GetString(5) + separator;
                        if (c == '2')
                            line += rd.GetString(6) + separator;
                    }
                    il++;
                    line = line.Substring(0, line.Length - 1);
                    sw.WriteLine(line);
                }
                rd.Close();
                czy_dobrze = 1;
            }
            catch 
            {
                czy_dobrze = -1;
            }
            try
            {
                sw.Close();
            }
            catch
            {
            }
            try
            {
                rd.Close();
            }
            catch
            {
            }
            command.Dispose();
            // A run that wrote no rows without an error reports 0, so callers can tell "nothing to
            // send" apart from success (1) and failure (-1).
            if (il == 0 && czy_dobrze == 1)
                czy_dobrze = 0;
            return czy_dobrze;
        }
    }
}
