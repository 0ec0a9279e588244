/*
 * Provides shared helpers for the handheld application: a user list kept in users.txt next to the
 * executable, text and MD5 helpers, DataTable loading for SQL CE and SQL Server, and export of
 * local data to delimited text files. The export methods read documents with their positions,
 * goods and contractors over the shared Program.ConnectionCE, which must already be open. Each
 * output column is chosen by one letter of a format string in Parametry, and some exports also
 * apply a parallel ';'-separated width list. A finished file is sent either to an FTP server with
 * the RemObjects client, or to a PC over TCP after the PC has sent a 256-byte PC_WAIT_FOR_DATA
 * command. Most failures are caught inside the methods and reported through enum return codes or
 * message boxes instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Net;
using System.Reflection;
using System.IO;
using System.Data;
using System.Globalization;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Threading;
using System.Security.Cryptography;

namespace Zalvolia
{
    /// <summary>
    /// Holds no state of its own apart from the public SQL CE table-definition strings at the end.
    /// Every method takes its settings from Parametry and its database access from
    /// Program.ConnectionCE, so an instance can be created wherever it is needed.
    /// </summary>
    class Common
    {
        [DllImport("aygshell.dll", SetLastError = true)]
        private static extern bool SHFullScreen(IntPtr hwnd, int state);

        /// <summary>
        /// Returns an empty list when the file is missing or any outer error occurs, so callers
        /// cannot tell "no users" from "file unreadable". Each line gives one entry through its
        /// first three ';' fields. For example, "7;Magazyn;1234" becomes identyfikator "7", nazwa
        /// "Magazyn" and pin "1234".
        /// </summary>
        public List<strusers> LoadUsers()
        {
            List<strusers> users = new List<strusers>();
            try
            {
                // CodeBase can be a "file:\..." style path rather than a plain file path, so the
                // name built here may carry that prefix.
                string fname = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\" + "users.txt";
                string fname1 = fname.Replace(@"file:\", "");
                // Falls back to the stripped path only when the prefixed one is not found, so
                // either form of CodeBase reaches the same users.txt.
                if (!File.Exists(fname))
                {
                    fname = fname1;
                }

                // Reached when neither form of the path exists, which is the normal first-run
                // case; the empty list is returned as is.
                if (!File.Exists(fname)) return users;

                StreamReader sr = new StreamReader(fname);
                if (sr==null) return users;

                string line="";

                // Reads to the end of the file, one user per line.
                while ((line = sr.ReadLine()) != null)
                {
                    try
                    {
                        // Split keeps empty fields, so "1;;99" gives an empty name. A line with
                        // fewer than three fields throws IndexOutOfRangeException on the indexing
                        // below, and the inner catch drops only that line. Fields after the third
                        // are ignored.
                        string[] users_split = line.Split(new char[] { ';' });
                        strusers strusers = new strusers();

                        strusers.identyfikator = users_split[0];
                        strusers.nazwa = users_split[1];
                        strusers.pin = users_split[2];

                        users.Add(strusers);
                    }
                    catch { }
                }
                // Closing here releases the file for a later SaveUsers. The close is reached only
                // when the whole loop finishes without an outer exception.
                sr.Close();
            }
            catch { }

            return users;
        }

        /// <summary>
        /// Rewrites users.txt completely (append false) with one "identyfikator;nazwa;pin" line per
        /// list entry, in list order. No field may contain ';', because LoadUsers splits on it and
        /// would shift the columns when it reads the file back. Any error is caught and swallowed,
        /// so the caller gets no sign of a failed save.
        /// </summary>
        public void SaveUsers(List<strusers> users)
        {
            try
            {
                string fname = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + "\\" + "users.txt";
                string fname1 = fname.Replace(@"file:\", "");
                // Unlike LoadUsers, when neither path exists this switches to the stripped path,
                // and the StreamWriter below creates the file there.
                if (!File.Exists(fname))
                {
                    fname = fname1;
                }

                StreamWriter sr = new StreamWriter(fname, false);
                if (sr == null) return;

                // An empty list still truncates the file to zero length.
                foreach (strusers user in users)
                {
                    string line = user.identyfikator + ";";
                    line += user.nazwa + ";";
                    line += user.pin;
                    sr.WriteLine(line);
                }

                sr.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the nine lowercase and nine uppercase Polish diacritic letters with their ASCII
        /// base letters, one Replace per letter. For example, "Łódź" becomes "Lodz". All other
        /// characters pass through unchanged. A null input throws NullReferenceException on the
        /// first Replace.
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
        /// Brings a value to exactly dlugosc characters by padding with spaces on the right or
        /// cutting from the right. For example, "ABC" with 5 gives "ABC  ", and "ABCDEFG" with 5
        /// gives "ABCDE". A negative dlugosc makes PadRight or Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string FormatujPole(string pole, int dlugosc)
        {
            string ret = string.Empty;

            // A null or empty value comes back as an empty string, not as dlugosc spaces, so such
            // a column does not keep its fixed width.
            if (pole == null) return ret;
            if (pole.Equals(string.Empty)) return ret;

            if (pole.Length == dlugosc) return pole;

            if (pole.Length < dlugosc)
            {
                return pole.PadRight(dlugosc,' ');
            }
            else
            {
                return pole.Substring(0, dlugosc);
            }
        }

        /// <summary>
        /// Builds a digits-only string from an MD5 digest, which CheckDemo compares with the unlock
        /// code. The result has an even length between 0 and 32 characters. Any exception is
        /// swallowed, so the result can be partial or empty.
        /// </summary>
        public string getMd5HashOnlyNumbers(string input)
        {
            // A null input returns this fixed literal without hashing anything.
            if (input == null) return "11";

            StringBuilder sb = new StringBuilder();

            try
            {
                MD5 md5 = MD5.Create();

                // Encoding.Default follows the device's ANSI code page, so non-ASCII input can
                // hash differently on systems with another code page.
                byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(input));


                for (int i = 0; i < hash.Length; i++)
                {
                    try
                    {
                        // Used as a filter: int.Parse accepts the two-character hex pair only when
                        // both characters are 0-9. For example, bytes 0x12, 0xA3, 0x09 give "12"
                        // (kept), "a3" (parse fails, skipped) and "09" (kept), so the result is
                        // "1209".
                        int.Parse(hash[i].ToString("x2"));
                        sb.Append(hash[i].ToString("x2"));
                    }
                    catch { }
                }



            }
            catch { }

            return sb.ToString();
        }

        /// <summary>
        /// Returns the full 32-character MD5 digest of input in uppercase hex, two characters per
        /// byte. Unlike getMd5HashOnlyNumbers, it has no null guard and catches nothing, so a null
        /// input throws from GetBytes.
        /// </summary>
        public string getMd5Hash(string input)
        {
            MD5 md5 = MD5.Create();

            byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(input));


            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sb = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < hash.Length; i++)
            {
                // ToUpper makes bytes such as 0xAB come out as "AB", so comparisons against this
                // string are case-sensitive.
                sb.Append(hash[i].ToString("x2").ToUpper());
            }

            // Return the hexadecimal string.
            return sb.ToString();
        }

        /// <summary>
        /// Fills a table only when the command's connection is already open; this method never
        /// opens it. With a closed connection, or on any fill error, it returns an empty, or partly
        /// filled, table with no exception.
        /// </summary>
        public DataTable FillDataTableCE(SqlCeCommand selectCommand)
        {
            DataTable stData = new DataTable();

            if (selectCommand.Connection.State == ConnectionState.Open)
            {
                try
                {
                    SqlCeDataAdapter myDataAdapter = new SqlCeDataAdapter(selectCommand);

                    // Sets the table's locale to the invariant culture before filling, so sorting
                    // and comparison inside the table do not depend on the device culture.
                    stData.Locale = CultureInfo.InvariantCulture;
                    myDataAdapter.Fill(stData);
                }
                catch
                {
                }
            }

            return stData;
        }

        /// <summary>
        /// Opens the connection when it is Closed and leaves it open afterwards, so the caller owns
        /// closing it. Any other state, such as Broken, is not handled here, and the adapter's own
        /// error is then swallowed. Any failure returns an empty or partial table. The command text
        /// is run exactly as passed.
        /// </summary>
        public DataTable FillDataTableSQL(SqlConnection connection, string selectCommand)
        {
            DataTable stData = new DataTable();

            try
            {
                if (connection.State == ConnectionState.Closed)
                    connection.Open();

                SqlDataAdapter myDataAdapter = new SqlDataAdapter(selectCommand, connection);

                stData.Locale = CultureInfo.InvariantCulture;
                myDataAdapter.Fill(stData);
            }
            catch
            {
            }

            return stData;
        }

        /// <summary>
        /// Returns true while the application is still in demo mode and false only once it is
        /// unlocked. An empty serial number or unlock code always means demo.
        /// </summary>
        public bool CheckDemo(string SerialNumber, string UnlockCode)
        {
            if (SerialNumber == "") return true;
            if (UnlockCode == "") return true;

            // Unlocks only when the code equals the digits-only MD5 of the serial number followed
            // by this fixed suffix, so the code depends on the exact serial text, including its
            // case.
            if (UnlockCode == getMd5HashOnlyNumbers(SerialNumber + "ZALVOLIA2")) return false;
            return true;
        }

        /// <summary>
        /// Exports positions of several documents into one file, one line per position row.
        /// CoWyslac selects the documents: only kompletacja=1 (using the Kompletacja format and
        /// separator), only kompletacja=0, or all of them (using the Dokumenty format and
        /// separator). Each document is loaded through DokumentClass, and its WszystkiePozycje rows
        /// supply the per-position columns. The result is BrakDanych when no line was written,
        /// Powodzenie otherwise.
        /// </summary>
        public enumRezultatZapisu ZapiszDokumenytDoPlikuWszystkie(string nazwa, enumWysylaneDokumenty CoWyslac)
        {
            string separator = Parametry.SeparatorDokumenty;
            // The setting stores a tab as the literal text "[TAB]", because the real character is
            // awkward to keep in a configuration value.
            if (separator == "[TAB]") separator = "\t";

            // Only FormatDokumenty is checked here, even when the Kompletacja branch below
            // replaces the format. The check runs before the file is created, so an existing file
            // is left untouched.
            if (Parametry.FormatDokumenty.Length == 0) return enumRezultatZapisu.ZlyFormat;

            StreamWriter sw = null;
            try
            {
                // Writes in Windows code page 1250, which covers Polish letters. It falls back to
                // 1252 only if 1250 cannot be used, and gives BladOtwarciaPliku when neither
                // works. Either way an existing file is overwritten.
                sw = new StreamWriter(nazwa, false, Encoding.GetEncoding(1250));
            }
            catch
            {
                try
                {
                    sw = new StreamWriter(nazwa, false, Encoding.GetEncoding(1252));
                }
                catch
                {
                }
            }

            if (sw == null) return enumRezultatZapisu.BladOtwarciaPliku;

            SqlCeCommand cmd = new SqlCeCommand("", Program.ConnectionCE);
            string format = Parametry.FormatDokumenty;
            // Kompletacja exports switch both the separator and the format to the Kompletacja
            // settings, so their lines can have different columns from ordinary document lines.
            if (CoWyslac == enumWysylaneDokumenty.Kompletacja)
            {
                separator = Parametry.SeparatorKompletOut;
                if (separator == "[TAB]") separator = "\t";
                cmd.CommandText = "SELECT id_dokumentu FROM dokumenty WHERE kompletacja=1";
                format = Parametry.FormatKompletOut;
            }

            if (CoWyslac == enumWysylaneDokumenty.WszystkieBezKompletacji)
            { 
                cmd.CommandText = "SELECT id_dokumentu FROM dokumenty WHERE kompletacja=0";
            }

            if (CoWyslac == enumWysylaneDokumenty.Wszystkie)
            {
                cmd.CommandText = "SELECT id_dokumentu FROM dokumenty";
            }

            // The reader stays open on the shared connection while each document and its positions
            // are loaded inside the loop.
            SqlCeDataReader sda = cmd.ExecuteReader();
            int iloscDokumentow = 0;
            int id = -1;
            while (sda.Read())
            {
                try
                {
                    // A NULL or non-integer id makes GetInt32 throw, and that document is skipped
                    // instead of ending the export.
                    id = sda.GetInt32(0);
                }
                catch
                {
                    continue;
                }
                DokumentClass dok = new DokumentClass();
                dok.WczytajZBazy(id);
                KontrahentClass kontrahent = new KontrahentClass();
                kontrahent.Wczytaj_ID(dok.IdKontrahenta);
                DataTable dtn = dok.WszystkiePozycje();
                string wiersz = "";
                string[] tablica_dlugosci=null;
                // The width list follows the document's own Kompletacja flag rather than CoWyslac.
                // In Wszystkie mode it is read but never applied (see the mode check below).
                if (dok.Kompletacja)
                {
                    tablica_dlugosci = Parametry.FormatKompletOutLength.Split(';');
                }
                else
                {
                    tablica_dlugosci = Parametry.FormatDokumentyLength.Split(';');
                }

                foreach (DataRow dr in dtn.Rows)
                {
                    try
                    {
                        wiersz = "";
                        // Each format character is one output column. A character with no matching
                        // branch gives an empty column, so the column count always equals
                        // format.Length. For example, format "dbi" with ";" gives lines like
                        // "FV/1;5901234567890;3".
                        for (int i = 0; i < format.Length; i++)
                        {
                            string pole = "";

                            if (format[i] == 'd') pole = dok.NrDokumentu;         // numer dokumentu
                            if (format[i] == 'q') pole = dok.NazwaKontrahenta;    // nazwa kontrahenta
                            if (format[i] == 'x') pole = dok.NipKontrahenta;      // nip kontrahenta
                            if (format[i] == 'y') pole = dok.AdresKontrahenta;    // adres kontrahenta
                            if (format[i] == 'z') pole = dok.IdKontrahenta;       // Id kontrahenta
                            if (format[i] == 'b') pole = dr["barcode"].ToString();
                            if (format[i] == 'n') pole = dr["nazwa"].ToString();
                            if (format[i] == 'c') pole = dr["cena"].ToString();
                            // Writes the price with two decimals and no separator. For example,
                            // 12.5 becomes "12.50", then "1250"; 0.5 becomes ".50", then "50",
                            // because '#' drops a leading zero. A comma decimal separator is first
                            // turned into a dot so that both are removed. If parsing fails, the
                            // raw text is written instead.
                            if (format[i] == 'g')
                            {
                                try
                                {
                                    decimal p = decimal.Parse(dr["cena"].ToString());
                                    pole = p.ToString("#.00");
                                    pole = pole.Replace(",", ".");
                                    pole = pole.Replace(".", "");
                                }
                                catch
                                {
                                    pole = dr["cena"].ToString();
                                }
                            }
                            if (format[i] == 'i') pole = dr["ilosc"].ToString();
                            if (format[i] == 'l') pole = dr["lp"].ToString();
                            if (format[i] == 'I') pole = dr["ilosckompletacja"].ToString();
                            if (format[i] == '1') pole = dr["pole01"].ToString();
                            if (format[i] == '2') pole = dr["pole02"].ToString();
                            if (format[i] == 's') pole = dr["symbol"].ToString();
                            if (format[i] == 'o') pole = dr["opis"].ToString();
                            // The document type is written with every "---" removed, for example
                            // "---PZ" gives "PZ".
                            if (format[i] == 't') pole = dok.TypDokumentu.Replace("---", "");
                            if (format[i] == 'e') pole = "";
                            if (format[i] == 'r') pole = dr["lokalizacja"].ToString();

                            // Widths are applied only in the Kompletacja and
                            // WszystkieBezKompletacji modes. In Wszystkie mode columns keep their
                            // natural length.
                            if (CoWyslac == enumWysylaneDokumenty.Kompletacja || CoWyslac == enumWysylaneDokumenty.WszystkieBezKompletacji)
                            {
                                try
                                {
                                    // A "-" entry leaves its column as is. An index beyond the
                                    // width list throws and is caught by the outer try, and a
                                    // non-numeric entry is caught by the inner one, so in both
                                    // cases the column stays unchanged. For example, widths
                                    // "10;-;5" pad column 0 to 10 characters, leave column 1, and
                                    // cut column 2 to 5.
                                    if (tablica_dlugosci[i] != "-")
                                    {
                                        try
                                        {
                                            int d = int.Parse(tablica_dlugosci[i]);
                                            if (pole.Length < d)
                                            {
                                                pole = pole.PadRight(d, ' ');
                                            }
                                            else if (pole.Length > d)
                                            {
                                                pole = pole.Substring(0, d);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                catch { }
                            }

                            // Removes the separator from field values so a value cannot split into
                            // two columns. This happens after padding, so a padded field that
                            // contained the separator ends up shorter than its width.
                            wiersz += pole.Replace(separator, "");

                            // No separator follows the last column.
                            if (i < format.Length - 1) wiersz += separator;
                        }
                        sw.WriteLine(wiersz);
                        // Counts written lines, not documents. A document with no positions adds
                        // nothing, so the method returns BrakDanych only when no line at all was
                        // written.
                        iloscDokumentow++;
                    }
                    catch
                    {
                    }
                }
            }
            // The file and the reader are closed only on this path. An exception from the query or
            // from document loading leaves this method before it is reached.
            sw.Close();
            sda.Close();
            cmd.Dispose();

            if (iloscDokumentow == 0) return enumRezultatZapisu.BrakDanych;
            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Exports the positions of one document, chosen by id, always with the Kompletacja
        /// separator, format and width list. Column codes and formatting match the bulk export.
        /// Here there is no per-row catch, so an error while building a line, for example a missing
        /// column in the position row, reaches the caller.
        /// </summary>
        public enumRezultatZapisu ZapiszDokumentKompletacjaDoPliku(string nazwa, int id)
        {
            string separator = Parametry.SeparatorKompletOut;
            if (separator == "[TAB]") separator = "\t";
            // Checked before anything is loaded or created, so an empty format never touches the
            // file.
            if (Parametry.FormatKompletOut.Length == 0) return enumRezultatZapisu.ZlyFormat;

            DokumentClass dok = new DokumentClass();
            dok.WczytajZBazy(id);

            KontrahentClass kontrahent = new KontrahentClass();
            kontrahent.Wczytaj_ID(dok.IdKontrahenta);

            DataTable dtn = dok.WszystkiePozycje();
            // Returns before the file is opened, so a document without positions leaves any
            // existing file unchanged.
            if (dtn.Rows.Count == 0) return enumRezultatZapisu.BrakDanych;

            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(nazwa, false, Encoding.GetEncoding(1250));
            }
            catch
            {
                try
                {
                    sw = new StreamWriter(nazwa, false, Encoding.GetEncoding(1252));
                }
                catch
                {
                }
            }

            if (sw == null) return enumRezultatZapisu.BladOtwarciaPliku;

            string wiersz = ""; ;
            string format = Parametry.FormatKompletOut;

            string tablica_dlugosci_string = Parametry.FormatKompletOutLength;
            // Unlike the bulk export, widths are applied to every column here, with no mode check.
            string[] tablica_dlugosci = tablica_dlugosci_string.Split(';');
            decimal bufor;
            string pole="";

            foreach (DataRow dr in dtn.Rows)
            {
                wiersz = "";
                pole = "";
                for (int i = 0; i < format.Length; i++)
                {
                    pole = "";
                    if (format[i] == 'd') pole = dok.NrDokumentu;         // numer dokumentu
                    if (format[i] == 'q') pole = dok.NazwaKontrahenta;    // nazwa kontrahenta
                    if (format[i] == 'x') pole = dok.NipKontrahenta;      // nip kontrahenta
                    if (format[i] == 'y') pole = dok.AdresKontrahenta;    // adres kontrahenta
                    if (format[i] == 'z') pole = dok.IdKontrahenta;       // Id kontrahenta
                    if (format[i] == 'b') pole = dr["barcode"].ToString();
                    if (format[i] == 'n') pole = dr["nazwa"].ToString();
                    if (format[i] == 'c') pole = dr["cena"].ToString();
                    // Same digits-only price as the bulk export: 12.5 gives "1250", and a parse
                    // failure writes the raw value.
                    if (format[i] == 'g')
                    {
                        try
                        {
                            bufor = decimal.Parse(dr["cena"].ToString());
                            pole = bufor.ToString("#.00");
                            pole = pole.Replace(",", ".");
                            pole = pole.Replace(".", "");
                        }
                        catch
                        {
                            pole = dr["cena"].ToString();
                        }
                    }
                    if (format[i] == 'i') pole = dr["ilosc"].ToString();
                    if (format[i] == 'l') pole = dr["lp"].ToString();
                    if (format[i] == 'I') pole = dr["ilosckompletacja"].ToString();
                    if (format[i] == '1') pole = dr["pole01"].ToString();
                    if (format[i] == '2') pole = dr["pole02"].ToString();
                    if (format[i] == 's') pole = dr["symbol"].ToString();
                    if (format[i] == 'o') pole = dr["opis"].ToString();
                    if (format[i] == 't') pole = dok.TypDokumentu.Replace("---", "");
                    if (format[i] == 'e') pole = "";
                    if (format[i] == 'r') pole = dr["lokalizacja"].ToString();
                    
                    // The same width rules as the bulk export: "-" keeps the column, and a missing
                    // or non-numeric entry leaves it unchanged.
                    try
                    {
                        if (tablica_dlugosci[i] != "-")
                        {
                            try
                            {
                                int d = int.Parse(tablica_dlugosci[i]);
                                if (pole.Length < d)
                                {
                                    pole = pole.PadRight(d, ' ');
                                }
                                else if (pole.Length > d)
                                {
                                    pole = pole.Substring(0, d);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch { }

                    // The separator is stripped after padding, so a field containing it can end up
                    // shorter than its configured width.
                    wiersz += pole.Replace(separator, "");

                    if (i < format.Length - 1) wiersz += separator;
                }
                sw.WriteLine(wiersz);
            }

            sw.Close();
            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Exports goods, either all of them or only rows with nowy=1, one line per row. Its column
        /// codes are b, n, m (stock), c and C (raw cena1 and cena2), g and G (digits-only cena1 and
        /// cena2), s, o, e and r. No width list is applied. A count query runs first, so an empty
        /// or uncountable selection returns BrakDanych without creating the file.
        /// </summary>
        public enumRezultatZapisu ZapiszTowaryDoPlikuDataReader(string nazwa, bool tylko_nowe)
        {
            string separator = Parametry.SeparatorTowary;
            if (separator == "[TAB]") separator = "\t";
            
            if (Parametry.FormatTowary.Length == 0) return enumRezultatZapisu.ZlyFormat;

            SqlCeCommand cmd = new SqlCeCommand("", Program.ConnectionCE);
            int iloscTowarow=0;
            if (tylko_nowe)
            {
                // The count uses the same WHERE clause as the export query below, so BrakDanych
                // matches an empty export.
                cmd.CommandText = "Select COUNT(barcode) FROM towary WHERE nowy=1";
                try
                {
                    // If the scalar cannot be cast to int, or the query fails, the count stays 0
                    // and the method reports BrakDanych.
                    iloscTowarow = (int)cmd.ExecuteScalar();
                }
                catch
                {
                }

                cmd.CommandText = "Select barcode,nazwa,stan,cena1,cena2,symbol,opis,lokalizacja FROM towary WHERE nowy=1";
            }
            else
            {
                cmd.CommandText = "Select COUNT(barcode) FROM towary";
                try
                {
                    iloscTowarow = (int)cmd.ExecuteScalar();
                }
                catch
                {
                }

                cmd.CommandText = "Select barcode,nazwa,stan,cena1,cena2,symbol,opis,lokalizacja FROM towary";
            }

            if (iloscTowarow == 0)
            {
                cmd.Dispose();
                return enumRezultatZapisu.BrakDanych;
            }

            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(nazwa, false, Encoding.GetEncoding(1250));
            }
            catch
            {
                try
                {
                    sw = new StreamWriter(nazwa, false, Encoding.GetEncoding(1252));
                }
                catch
                {
                }
            }

            if (sw == null) return enumRezultatZapisu.BladOtwarciaPliku;

            string pole = string.Empty;
            string wiersz = "";

            
            string format = Parametry.FormatTowary;
            decimal bufor;
            // The export query is run only after the file has been opened, and the rows are
            // written as the reader streams them.
            SqlCeDataReader sda = cmd.ExecuteReader();
            while (sda.Read())
            {
                wiersz = "";
                for (int i = 0; i < format.Length; i++)
                {
                    pole = string.Empty;

                    if (format[i] == 'b') pole = sda["barcode"].ToString();
                    if (format[i] == 'n') pole = sda["nazwa"].ToString();
                    if (format[i] == 'm') pole = sda["stan"].ToString();
                    if (format[i] == 'c') pole = sda["cena1"].ToString();
                    // Digits-only cena1, built the same way as in the document export: 12.5
                    // becomes "1250", and a parse failure writes the raw value.
                    if (format[i] == 'g')
                    {
                        try
                        {
                            bufor = decimal.Parse(sda["cena1"].ToString());
                            pole = bufor.ToString("#.00");
                            pole = pole.Replace(",", ".");
                            pole = pole.Replace(".", "");
                        }
                        catch
                        {
                            pole = sda["cena1"].ToString();
                        }
                    }
                    // The same conversion for cena2.
                    if (format[i] == 'G')
                    {
                        try
                        {
                            bufor = decimal.Parse(sda["cena2"].ToString());
                            pole = bufor.ToString("#.00");
                            pole = pole.Replace(",", ".");
                            pole = pole.Replace(".", "");
                        }
                        catch
                        {
                            pole = sda["cena2"].ToString();
                        }
                    }
                    if (format[i] == 'C') pole = sda["cena2"].ToString();
                    if (format[i] == 's') pole = sda["symbol"].ToString();
                    if (format[i] == 'o') pole = sda["opis"].ToString();
                    if (format[i] == 'e') pole = "";
                    if (format[i] == 'r') pole = sda["lokalizacja"].ToString();
                    // Separator characters inside a value are dropped so the column count stays
                    // fixed.
                    wiersz += pole.Replace(separator, "");

                    if (i < format.Length - 1) wiersz += separator;
                }
                sw.WriteLine(wiersz);
            }
            // The reader and command are released before the file is closed. All of these run only
            // when the loop completes without an exception.
            sda.Close();
            sda.Dispose();
            cmd.Dispose();
            sw.Close();
            
            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Exports contractors, all of them or only those with nowy=1, using the codes q (nazwa), x
        /// (nip), y (adres), z (id_kontrahenta) and e (empty). Each row becomes one
        /// separator-joined line. Like the goods export, a zero or failed count returns BrakDanych
        /// before the file is opened.
        /// </summary>
        public enumRezultatZapisu ZapiszKontrahenciDoPlikuDataReader(string nazwa, bool tylko_nowe)
        {
            string separator = Parametry.SeparatorKontrahenci;
            if (separator == "[TAB]") separator = "\t";

            if (Parametry.FormatKontrahenci.Length == 0) return enumRezultatZapisu.ZlyFormat;

            

            SqlCeCommand cmd = new SqlCeCommand("", Program.ConnectionCE);
            int iloscKontr = 0;
            if (tylko_nowe)
            {
                cmd.CommandText = "Select COUNT(id_kontrahenta) FROM kontrahenci WHERE nowy=1";
                try
                {
                    // A failed count leaves 0, which leads to BrakDanych below.
                    iloscKontr = (int)cmd.ExecuteScalar();
                }
                catch
                {
                }

                

                cmd.CommandText = "Select id_kontrahenta,nazwa,adres,nip FROM kontrahenci WHERE nowy=1";
            }
            else
            {
                cmd.CommandText = "Select COUNT(id_kontrahenta) FROM kontrahenci";
                try
                {
                    iloscKontr = (int)cmd.ExecuteScalar();
                }
                catch
                {
                }

                cmd.CommandText = "Select  id_kontrahenta,nazwa,adres,nip  FROM kontrahenci";
            }
            DataTable dtn = FillDataTableCE(cmd);

            if (iloscKontr == 0)
            {
                cmd.Dispose();
                return enumRezultatZapisu.BrakDanych;
            }

            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(nazwa, false, Encoding.GetEncoding(1250));
            }
            catch
            {
                try
                {
                    sw = new StreamWriter(nazwa, false, Encoding.GetEncoding(1252));
                }
                catch
                {
                }
            }

            if (sw == null) return enumRezultatZapisu.BladOtwarciaPliku;

            string wiersz = "";
            string pole = string.Empty;

            string format = Parametry.FormatKontrahenci;
            // The contractor query is run again here through a reader, and lines are written in
            // reader order.
            SqlCeDataReader sda = cmd.ExecuteReader();
            while (sda.Read())
            {
                wiersz = "";
                for (int i = 0; i < format.Length; i++)
                {
                    pole = string.Empty;

                    // A letter with no branch, such as a document or goods code, gives an empty
                    // column.
                    if (format[i] == 'q') pole = sda["nazwa"].ToString();    // nazwa kontrahenta
                    if (format[i] == 'x') pole = sda["nip"].ToString();      // nip kontrahenta
                    if (format[i] == 'y') pole = sda["adres"].ToString();    // adres kontrahenta
                    if (format[i] == 'z') pole = sda["id_kontrahenta"].ToString();       // Id kontrahenta
                    if (format[i] == 'e') pole = "";

                    wiersz += pole.Replace(separator, "");

                    if (i < format.Length - 1) wiersz += separator;
                }
                sw.WriteLine(wiersz);
            }
            sda.Close();
            cmd.Dispose();

            dtn.Dispose();
            sw.Close();
            return enumRezultatZapisu.Powodzenie;
        }

        /// <summary>
        /// Deletes a document's positions and then its header inside one transaction on the shared
        /// connection, so either both are removed or neither is. It returns true after the commit
        /// and false after a rollback. An id with no rows still commits with nothing deleted and
        /// returns true.
        /// </summary>
        public bool UsunDokument(int id)
        {
            bool ret = false;
            SqlCeCommand cmd1 = new SqlCeCommand("DELETE FROM pozycje WHERE id_dokumentu=@id_dokument", Program.ConnectionCE);
            
            SqlCeCommand cmd2 = new SqlCeCommand("DELETE FROM dokumenty WHERE id_dokumentu=@id_dokument", Program.ConnectionCE);
            cmd1.Parameters.AddWithValue("@id_dokument", id);
            cmd2.Parameters.AddWithValue("@id_dokument", id);

            // The transaction must be assigned to both commands before they run, because SQL CE
            // requires commands to use the connection's active transaction.
            SqlCeTransaction tran = Program.ConnectionCE.BeginTransaction();
            cmd1.Transaction = cmd2.Transaction = tran;

            try
            {
                // Positions are deleted first, so the header is never removed while its positions
                // remain.
                cmd1.ExecuteNonQuery();
                cmd2.ExecuteNonQuery();
                tran.Commit();
                ret = true;
            }
            catch
            {
                // Any failure in either delete undoes both, and the method then returns false.
                tran.Rollback();
            }

            tran.Dispose();
            cmd1.Dispose();
            cmd2.Dispose();

            return ret;
        }

        /// <summary>
        /// Uploads a local file to the FTP server set in Parametry while the panel and label show
        /// progress. It returns false without showing the panel when the local file is missing, and
        /// false after a message box when the connection cannot be opened. Login, directory change,
        /// upload and Quit errors are rewrapped as FtpException and handled by the outer catch.
        /// Other exceptions, such as a failed File.OpenRead or DNS lookup, reach the caller.
        /// </summary>
        public bool SendToFTP(string nazwa_local, string nazwa_remote, Panel panel1, Label label_transmisja, ProgressBar progressBar1)
        {
            // The progress bar stays hidden for FTP, because this method reports progress only
            // through the label text.
            progressBar1.Visible = false;
            bool ret = false;

            if (!File.Exists(nazwa_local))
            {
                return false;
            }

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            RemObjects.InternetPack.Ftp.FtpClient client = null;
            // The host is resolved outside any try, so a DNS failure throws to the caller. Only
            // the first resolved address is used.
            IPHostEntry serverIP = System.Net.Dns.GetHostEntry(Parametry.FTPHost);

            panel1.Visible = true;
            panel1.Refresh();

            try
            {
                client = new RemObjects.InternetPack.Ftp.FtpClient();

                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                // Host address and host name are both set to that first IP address, so the client
                // does not resolve the name again.
                client.HostAddress = serverIP.AddressList[0];
                client.HostName = serverIP.AddressList[0].ToString();
                client.Port = Parametry.FTPPort;
                client.Account = Parametry.FTPUser;
                client.UserName = Parametry.FTPUser;
                client.Password = Parametry.FTPPassword;

                label_transmisja.Text = "Łączenie z serwerem FTP...";
                label_transmisja.Refresh();

                // FTPPasive chooses passive or active mode for the data connection.
                client.Passive = Parametry.FTPPasive;

                try
                {
                    // Has its own catch so a connection failure gets a distinct message and an
                    // early return instead of the generic FtpException handling.
                    client.Open();
                }
                catch
                {
                    label_transmisja.Text = "Nie można połączyć się z serwerem FTP.";
                    label_transmisja.Refresh();

                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    panel1.Visible = false;
                    MessageBox.Show("Połączenie nie powiodło się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    client.Dispose();
                    return false;
                }

                try
                {
                    label_transmisja.Text = "Logowanie do serwera FTP...";
                    label_transmisja.Refresh();

                    client.Login();
                }
                catch (Exception ex)
                {
                    // Rewrapping as FtpException sends login failures to the outer catch, which
                    // shows the reason and hides the panel.
                    throw new RemObjects.InternetPack.Ftp.FtpException(ex.Message);
                }

                FileStream fs = File.OpenRead(nazwa_local);

                label_transmisja.Text = "Transmisja pliku...";
                label_transmisja.Refresh();

                try
                {
                    // Timeout is enabled on the current connection only after login, so it covers
                    // the directory change, upload and Quit.
                    client.CurrentConnection.TimeoutEnabled = true;
                    client.CurrentConnection.Timeout = 30;

                    // An empty FTPResultDir uploads into the login directory.
                    if (Parametry.FTPResultDir != "")
                    {
                        client.ChangeDirectory(Parametry.FTPResultDir);
                    }
                    client.Store(nazwa_remote, fs);
                    // Set right after Store. If Quit then fails, the method still returns true,
                    // but the error message box is shown as well.
                    ret = true;
                }
                catch (Exception ex)
                {
                    try
                    {
                        fs.Close();
                    }
                    catch
                    {
                    }

                    // The local stream is closed before rethrowing, so the file is not left open
                    // after a failed upload.
                    throw new RemObjects.InternetPack.Ftp.FtpException(ex.Message);
                }

                fs.Close();

                try
                {
                    client.Quit();
                }
                catch (Exception ex)
                {
                    try
                    {
                        fs.Close();
                    }
                    catch
                    {
                    }

                    throw new RemObjects.InternetPack.Ftp.FtpException(ex.Message);
                }

                // Close runs only after a successful Quit. The success message is then shown while
                // the panel is still visible.
                client.Close();

                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                
                label_transmisja.Text = "Zakończono transmisję";
                label_transmisja.Refresh();
                MessageBox.Show("Transmisja zakończona powodzeniem.", "Sukces", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            catch (RemObjects.InternetPack.Ftp.FtpException ex)
            {
                // Restores the cursor and hides the panel, then shows the wrapped error text under
                // a generic failure message.
                Cursor.Current = Cursors.Default;
                panel1.Visible = false;
                MessageBox.Show("Połączenie nie powiodło się.\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                client.Dispose();
            }

            // Reached after both success and a caught FtpException. A connection still open at
            // this point is sent QUIT before the client is disposed.
            if (client.Connected)
            {
                client.Quit();
            }
            client.Dispose();

            panel1.Visible = false;

            return ret;
        }

        /// <summary>
        /// Sends a file to a PC over TCP and returns a transmission code that
        /// KomunikatBleduTransmisji can turn into text. Parametry.TransmisjaUSB chooses the
        /// address, and the port is always TransmisjaDefaultPort. The device waits for a 256-byte
        /// command block, requires it to read PC_WAIT_FOR_DATA, and then streams the file in 8 KB
        /// blocks while updating the label and progress bar. Success is returned only after the
        /// file has been read to its end.
        /// </summary>
        public enumTransmissionErrorCode SendToPC(string nazwa_pliku, Panel panel1, Label label_transmisja, Label label_import, ProgressBar progressBar1)
        {
            // Starts as Unknown, so any return path that does not set it, including an exception
            // during sending, reports Unknown.
            enumTransmissionErrorCode ret = enumTransmissionErrorCode.Unknown;

            progressBar1.Visible = true;
            progressBar1.Value = 0;
            label_transmisja.Text = "Wysyłanie dokumentów...";
            label_import.Text = "Eksport danych";
            panel1.Visible = true;

            // Checked only after the panel is shown, so on this return the panel stays visible
            // with the export text.
            if (!File.Exists(nazwa_pliku)) return enumTransmissionErrorCode.FileNoExist;
            int retries = 0;
            // Holds the fixed 256-byte command from the PC.
            byte[] b_data = new byte[256];

            label_transmisja.Text = "Wysyłanie...";
            label_transmisja.Refresh();

            // Lets the form repaint the panel before the blocking DNS and socket calls.
            Application.DoEvents();

            IPHostEntry serverIP = null;
            string serw_addr="";
            try
            {
                // With USB transmission the host name is resolved first, but the address found is
                // then replaced by the USB address setting. The lookup result only decides whether
                // NoSuchHostKnown is returned.
                if (Parametry.TransmisjaUSB)
                {
                    // If this lookup throws, the surrounding catch returns NoSuchHostKnown.
                    serverIP = System.Net.Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                    try
                    {
                        serw_addr = serverIP.AddressList[0].ToString();
                        serw_addr = Parametry.TransmisjaUSBAdres;
                    }
                    catch
                    {
                        return enumTransmissionErrorCode.NoSuchHostKnown;
                    }
                }
                else
                {
                    // The user host is passed to TcpClient.Connect as is, so it may be a name or
                    // an address.
                    serw_addr = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
                // Catches DNS failures in the USB branch, so an unreachable default host gives
                // NoSuchHostKnown.
                return enumTransmissionErrorCode.NoSuchHostKnown;
            }

            Stream fileStream = null;
            TcpClient client = null;
            NetworkStream netStream = null;

            try
            {
                // The file is opened before connecting, so a locked or unreadable file ends up in
                // the outer catch as Unknown, with a message box.
                fileStream = File.OpenRead(nazwa_pliku);

                client = new TcpClient();

                // A refused first connection is not retried; it goes straight to the outer catch
                // as Unknown.
                client.Connect(serw_addr, Parametry.TransmisjaDefaultPort);
                netStream = client.GetStream();
           

            // Waits for the PC to send a 256-byte command block. The block may arrive in parts:
            // each read continues after the bytes already received, and the wait ends once all
            // 256 are in. A partial read does not count as a retry.
            int odebrane = 0;
            while (retries < 10)
            {
                try
                {
                    
                    int read = 0;
                    // Reads only the bytes still missing, into the rest of the buffer. For
                    // example, after 100 bytes it asks for 156 at offset 100.
                    read = netStream.Read(b_data, odebrane, 256 - odebrane);

                    // A zero-byte read means the PC closed the connection, so it is turned into an
                    // exception to start the reconnect path.
                    if (read == 0)
                    {
                        throw new Exception();
                    }

                    odebrane += read;
                    if (odebrane == 256)
                    {
                        break;
                    }
                }
                catch
                {
                    // On every failed read the connection is torn down and rebuilt after a
                    // one-second pause, and the block is read again from its start. After 10 such
                    // attempts the loop ends. If the reconnect itself throws, the exception escapes
                    // to the outer catch and is reported as Unknown, not Timeout.
                    netStream.Flush();
                    netStream.Close();
                    client.Close();
                    Thread.Sleep(1000);

                    client = new TcpClient();
                    client.Connect(serw_addr, Parametry.TransmisjaDefaultPort);
                    netStream = client.GetStream();
                    odebrane = 0;


                    retries++;
                }
            }

            // retries reaches 10 only after ten failed attempts in a row. The "timeout" text is
            // what the outer catch checks to report Timeout.
            if (retries == 10)
            {
                throw new Exception("timeout");
            }

            // Decodes all 256 bytes as ASCII, so the PC must pad the command with spaces. For
            // example, "PC_WAIT_FOR_DATA" followed by 240 spaces passes, but NUL padding would not
            // be trimmed and would fail.
            string cmd = System.Text.Encoding.ASCII.GetString(b_data, 0, 256);


            // Any other command closes everything and returns ServerCommandError without sending
            // the file.
            if (cmd.TrimEnd(' ') != "PC_WAIT_FOR_DATA")
            {
                

                try
                {
                    fileStream.Close();
                }
                catch { }

                try
                {
                    netStream.Close();
                }
                catch { }

                try
                {
                    client.Close();
                }
                catch { }

                return enumTransmissionErrorCode.ServerCommandError;
            }

                
                

                int bytesRead = 0;
                // Sends 8192-byte blocks with a 50 ms pause after each. For example, a 40 KB file
                // takes five full blocks plus a final empty read, which is about 0.3 s of pauses.
                int blockSize = 1024 * 8;
                byte[] dataByte = new byte[blockSize];
                label_transmisja.Text = "Wysyłanie: 0";
                int suma=0;

                // The file length is taken once, for the percentage only, and is cast to int.
                int dlugoscPliku = (int)fileStream.Length;

                try
                {
                    while (true)
                    {
                        bytesRead = fileStream.Read(dataByte, 0, blockSize);
                        // The last pass writes zero bytes, which is harmless and lets that pass
                        // update the display to the final total.
                        netStream.Write(dataByte, 0, bytesRead);

                        Thread.Sleep(50);
                        suma += bytesRead;
                        // For example, 8192 bytes sent of a 20000-byte file gives 40.96, which is
                        // truncated to 40 %.
                        int procent = (int)(((float)suma / (float)dlugoscPliku) * 100);
                        // Keeps the percentage within the progress bar's 0-100 range.
                        if (procent > 100) procent = 100;
                        label_transmisja.Text = "Wysyłanie: " + suma / 1024
                            + " KB  [" + procent + " %]";
                        label_transmisja.Refresh();
                        progressBar1.Value = procent;

                        // Success is set only when the file read returns 0. A write error earlier
                        // leaves ret at Unknown, and the empty catch below hides the cause.
                        if (bytesRead == 0)
                        {
                            ret = enumTransmissionErrorCode.Success; 
                            break;
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    fileStream.Close();
                }
                catch { }

                try
                {
                    netStream.Close();
                }
                catch { }

                try
                {
                    client.Close();
                }
                catch { }
            }
            catch (Exception e)
            {
                // Only the exception built for the exhausted retries carries "timeout". Every
                // other error text is shown to the user and reported as Unknown.
                if (e.Message == "timeout")
                {
                    ret = enumTransmissionErrorCode.Timeout;
                }
                else
                {
                    ret = enumTransmissionErrorCode.Unknown;
                    MessageBox.Show(e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

                try
                {
                    fileStream.Close();
                }
                catch { }

                try
                {
                    netStream.Close();
                }
                catch { }

                try
                {
                    client.Close();
                }
                catch { }
            }

            // The file stream may already be closed, and Close on a closed stream does nothing.
            // When OpenRead failed, fileStream is null, and the resulting exception is caught
            // here.
            try
            {
                fileStream.Close();
            }
            catch{
            }

            // Every path from the file opening onward reaches this return; the earlier returns
            // cover the missing file, DNS failures and a wrong command.
            return ret;
        }

        /// <summary>
        /// Behaves like the overload above, except that the USB flag comes from the caller instead
        /// of Parametry.TransmisjaUSB. It uses the same 256-byte handshake, 10-attempt reconnect
        /// and 8 KB block transfer with progress display, and returns the same codes.
        /// </summary>
        public enumTransmissionErrorCode SendToPC(string nazwa_pliku, Panel panel1, Label label_transmisja, Label label_import, ProgressBar progressBar1, bool USB)
        {
            enumTransmissionErrorCode ret = enumTransmissionErrorCode.Unknown;

            progressBar1.Visible = true;
            progressBar1.Value = 0;
            label_transmisja.Text = "Wysyłanie dokumentów...";
            label_import.Text = "Eksport danych";
            panel1.Visible = true;

            // A missing file returns before any network activity, while the panel is already
            // visible.
            if (!File.Exists(nazwa_pliku)) return enumTransmissionErrorCode.FileNoExist;
            int retries = 0;
            byte[] b_data = new byte[256];

            label_transmisja.Text = "Wysyłanie...";
            label_transmisja.Refresh();

            Application.DoEvents();

            IPHostEntry serverIP = null;
            string serw_addr = "";
            try
            {
                // The USB branch resolves the default host and then uses the same USB address setting as
                // the overload above.
                if (USB)
                {
                    // A DNS failure here throws to the outer catch and is reported as
                    // NoSuchHostKnown.
                    serverIP = System.Net.Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
                    try
                    {
                        serw_addr = serverIP.AddressList[0].ToString();
                        serw_addr = Parametry.TransmisjaUSBAdres;
                    }
                    catch
                    {
                        return enumTransmissionErrorCode.NoSuchHostKnown;
                    }
                }
                else
                {
                    // Without USB, the user-entered host is used directly as the connection
                    // target.
                    serw_addr = Parametry.TransmisjaUserHost;
                }
            }
            catch
            {
                return enumTransmissionErrorCode.NoSuchHostKnown;
            }

            Stream fileStream = null;
            TcpClient client = null;
            NetworkStream netStream = null;

            try
            {
                fileStream = File.OpenRead(nazwa_pliku);

                client = new TcpClient();

                client.Connect(serw_addr, Parametry.TransmisjaDefaultPort);
                netStream = client.GetStream();
           

            // Only a full 256-byte command block, possibly received in parts, ends the wait. A
            // zero-byte read or an exception counts as one of the 10 reconnect attempts.
            int odebrane = 0;
            while (retries < 10)
            {
                try
                {
                    
                    int read = 0;
                    // Continues filling the buffer after the bytes already received, so a block
                    // that arrives in parts is assembled in order.
                    read = netStream.Read(b_data, odebrane, 256 - odebrane);

                    if (read == 0)
                    {
                        throw new Exception();
                    }

                    odebrane += read;
                    if (odebrane == 256)
                    {
                        break;
                    }
                }
                catch
                {
                    // Tears down and reopens the connection after a one-second pause, then
                    // restarts the block at offset 0. An exception from the reconnect itself
                    // escapes to the outer catch as Unknown.
                    netStream.Flush();
                    netStream.Close();
                    client.Close();
                    Thread.Sleep(1000);

                    client = new TcpClient();
                    client.Connect(serw_addr, Parametry.TransmisjaDefaultPort);
                    netStream = client.GetStream();
                    odebrane = 0;


                    retries++;
                }
            }

            if (retries == 10)
            {
                // The "timeout" message is what maps this case to the Timeout code in the outer
                // catch.
                throw new Exception("timeout");
            }

            string cmd = System.Text.Encoding.ASCII.GetString(b_data, 0, 256);


            // The command must equal PC_WAIT_FOR_DATA once trailing spaces are removed. Anything
            // else closes the streams and returns ServerCommandError.
            if (cmd.TrimEnd(' ') != "PC_WAIT_FOR_DATA")
            {
                

                try
                {
                    fileStream.Close();
                }
                catch { }

                try
                {
                    netStream.Close();
                }
                catch { }

                try
                {
                    client.Close();
                }
                catch { }

                return enumTransmissionErrorCode.ServerCommandError;
            }

                
                

                int bytesRead = 0;
                int blockSize = 1024 * 8;
                byte[] dataByte = new byte[blockSize];
                label_transmisja.Text = "Wysyłanie: 0";
                int suma=0;

                int dlugoscPliku = (int)fileStream.Length;

                try
                {
                    while (true)
                    {
                        // Streams the file in 8 KB blocks until Read returns 0, pausing 50 ms
                        // after each block.
                        bytesRead = fileStream.Read(dataByte, 0, blockSize);
                        netStream.Write(dataByte, 0, bytesRead);

                        Thread.Sleep(50);
                        suma += bytesRead;
                        // Percentage of bytes sent so far, truncated toward zero; for example,
                        // 12288 of 16384 bytes gives 75 %.
                        int procent = (int)(((float)suma / (float)dlugoscPliku) * 100);
                        if (procent > 100) procent = 100;
                        label_transmisja.Text = "Wysyłanie: " + suma / 1024
                            + " KB  [" + procent + " %]";
                        label_transmisja.Refresh();
                        progressBar1.Value = procent;

                        if (bytesRead == 0)
                        {
                            ret = enumTransmissionErrorCode.Success; 
                            break;
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    fileStream.Close();
                }
                catch { }

                try
                {
                    netStream.Close();
                }
                catch { }

                try
                {
                    client.Close();
                }
                catch { }
            }
            catch (Exception e)
            {
                // Ten failed handshake attempts give Timeout. Other exceptions show their message
                // and give Unknown.
                if (e.Message == "timeout")
                {
                    ret = enumTransmissionErrorCode.Timeout;
                }
                else
                {
                    ret = enumTransmissionErrorCode.Unknown;
                    MessageBox.Show(e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

                try
                {
                    fileStream.Close();
                }
                catch { }

                try
                {
                    netStream.Close();
                }
                catch { }

                try
                {
                    client.Close();
                }
                catch { }
            }

            // A repeat close that is harmless if the stream is already closed. When the file was
            // never opened, the null reference exception is caught here.
            try
            {
                fileStream.Close();
            }
            catch{
            }

            return ret;
        }

        /// <summary>
        /// Turns a transmission code into a Polish message for the user. Success, Unknown and any
        /// code without a branch here all get the generic "unspecified error" text, so callers
        /// should test for Success before calling this.
        /// </summary>
        public string KomunikatBleduTransmisji(enumTransmissionErrorCode code)
        {
            if (code == enumTransmissionErrorCode.Timeout)
            {
                return "Przekroczony czas oczekiwania na połączenie.";
            }
            if (code == enumTransmissionErrorCode.FileNoExist)
            {
                return "Nie można odnaleźć pliku do transmisji.";
            }
            if (code == enumTransmissionErrorCode.NoSuchHostKnown)
            {
                return "Nie można odnaleźć hosta. Sprawdź połączenie kolektora.";
            }
            
            if (code == enumTransmissionErrorCode.ServerCommandError)
            {
                return "Nieprawidłowa komenda przy próbie negocjowania transmisji.";
            }

            if (code == enumTransmissionErrorCode.OpenPortError)
            {
                return "Nie można otowrzyć połączenia sieciowego na podanym porcie.";
            }

            // The fallback for every code not matched above.
            return "Nieokreślony błąd";
        }

        /// <summary>
        /// Returns the number of rows in dokumenty. Any error gives 0, the same value as an empty
        /// table.
        /// </summary>
        public int IleDokumentow()
        {
            int ret = 0;
            SqlCeCommand cmd = new SqlCeCommand("SELECT COUNT(*) FROM dokumenty", Program.ConnectionCE);
            try
            {
                // Convert.ToInt32 accepts whatever numeric type the scalar comes back as, where a
                // direct (int) cast would need an exact Int32.
                ret = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch
            {
            }
            cmd.Dispose();

            return ret;
        }

        /// <summary>
        /// SQL CE DDL for document headers. The identity id starts at 1 and is the int that
        /// UsunDokument and the bulk export read as id_dokumentu. The UNIQUE constraint on numer
        /// stops two documents from sharing a number. The kompletacja bit decides which documents
        /// the Kompletacja and WszystkieBezKompletacji exports select.
        /// </summary>
        public string DefaultDokumenty =
                        "create table dokumenty (id_dokumentu int IDENTITY(1,1), " +
                        "numer nvarchar (30) not null, " +
                        "typ nvarchar (20), " +
                        "data datetime, " +
                        "nr_auto int," +
                        "kompletacja bit," +
                        "id_kontrahenta nvarchar(50)," +
                        "nazwa_kontrahenta nvarchar (50)," +
                        "adres_kontrahenta nvarchar (50)," +
                        "nip_kontrahenta nvarchar (20)," +
                        "lokalizacja nvarchar (30)," +
                        "UNIQUE (numer))";

        /// <summary>
        /// SQL CE DDL for goods. Its column names are the ones the goods export selects. stan,
        /// cena1 and cena2 are money columns, which the export reads back as decimal text for the
        /// 'g' and 'G' conversion. The nowy bit is the filter used when only new rows are exported.
        /// </summary>
        public string DefaultTowary =
                        "create table towary (id_towar bigint IDENTITY(1,1)," +
                        "barcode nvarchar (30) not null, " +
                        "nazwa nvarchar (60), " +
                        "stan money, " +
                        "cena1 money, " +
                        "cena2 money, " +
                        "symbol nvarchar (30)," +
                        "opis nvarchar (30)," +
                        "lokalizacja nvarchar (30)," +
                        "nowy bit)";

        /// <summary>
        /// A plain index on barcode. It is not unique, so duplicate barcodes are still allowed in
        /// towary.
        /// </summary>
        public string DefaultTowaryIndex = "CREATE INDEX IX_towar ON towary ( barcode )";

        /// <summary>
        /// SQL CE DDL for document positions, linked to dokumenty through id_dokumentu. Its column
        /// names (barcode, nazwa, cena, ilosc, lp, ilosckompletacja, pole01, pole02, symbol, opis,
        /// lokalizacja) are the ones both document exports read from each position row.
        /// </summary>
        public string DefaultPozycje =
                        "create table pozycje (id_pozycje bigint IDENTITY(1,1), " +
                        "id_dokumentu int, " +
                        "barcode nvarchar (30), " +
                        "nazwa nvarchar (60), " +
                        "cena money, " +
                        "ilosc money, " +
                        "lp int," +
                        "ilosckompletacja money," +
                        "pole01 nvarchar(30)," +
                        "pole02 nvarchar(30)," +
                        "symbol nvarchar (30)," +
                        "opis nvarchar (30)," +
                        "lokalizacja nvarchar (30)," +
                        "data datetime) ";

        /// <summary>
        /// SQL CE DDL for contractors, keyed by a unique text id_kontrahenta. Its columns are the
        /// ones the contractor export selects, and its nowy bit is the filter used when only new
        /// contractors are exported.
        /// </summary>
        public string DefaultKontrahenci =
                    "create table kontrahenci (id_kontrahenta nvarchar (50)," +
                    "nazwa nvarchar (50)," +
                    "adres nvarchar (50)," +
                    "nip nvarchar (20)," +
                    "nowy bit,UNIQUE (id_kontrahenta))";
    }
}
