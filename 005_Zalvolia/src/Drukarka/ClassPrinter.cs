/*
 * Builds label print jobs for a product (TowarClass) in one of three printer command sets and
 * sends the text to a label printer over TCP or a serial port. DrukujEtykiete and DrukujEtykiety
 * store the copy count in the layout parameters, pick a generator by printer_script, and pass the
 * finished text to PrintTCP or PrintSerial. Each generator scales layout values by 8, wraps the
 * product name into up to three lines sized to the label width, and writes name, barcode and price
 * commands as StructParPrint enables them. The generators share the fnt_height and fnt_width
 * fields and reload them at their start; errors raised inside the try blocks are shown in a
 * message box instead of being rethrown.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO.Ports;

namespace Zalvolia.Drukarka
{
    public class ClassPrinter
    {
        /// <summary>
        /// Character height and width per font size index, read with ET_Nazwa_Size. CPCL and PPLZ
        /// load one pair of tables and SCLS another, so each generator sets them before use.
        /// </summary>
        private int[] fnt_height;
        private int[] fnt_width;

        /// <summary>
        /// Prints count copies of one product's label. printer_script 0, 1 and 2 choose CPCL, PPLZ
        /// and SCLS. Any other value leaves epl empty, and that empty text is still passed to the
        /// transport. A generator that fails shows its message, returns an empty string, and that
        /// also reaches the transport.
        /// </summary>
        public void DrukujEtykiete(StructParPrint pp, TowarClass towar, bool printserial, int count, int printer_script)
        {
            // The copy count reaches the generators through pp, and each one writes it into its
            // job header or print command.
            pp.ET_Count = count;
            if (pp.ET_Przelicznik_Prefix != "") pp.ET_Przelicznik_Prefix = pp.ET_Przelicznik_Prefix + " ";
            String epl = "";
            if (printer_script == 0) epl = CPCL(towar, pp);
            if (printer_script == 1) epl = PPLZ(towar, pp);
            if (printer_script == 2) epl = SCLS(towar, pp);
            if (printserial) PrintSerial(epl);
            else PrintTCP(epl);
        }

        /// <summary>
        /// Prints count copies of every product in towary as one job. The scripts are concatenated,
        /// each with its own header and print command, and sent in one connection or port write. An
        /// empty array gives an empty job. A product whose script fails adds nothing, and the
        /// others still print. PPLZ and SCLS also rewrite each product's Nazwa.
        /// </summary>
        public void DrukujEtykiety(StructParPrint pp, TowarClass[] towary, bool printserial, int count, int printer_script)
        {
            pp.ET_Count = count;
            if (pp.ET_Przelicznik_Prefix != "") pp.ET_Przelicznik_Prefix = pp.ET_Przelicznik_Prefix + " ";
            String epl = "";
            foreach (TowarClass towar in towary)
            {
                if (printer_script == 0) epl += CPCL(towar, pp);
                if (printer_script == 1) epl += PPLZ(towar, pp);
                if (printer_script == 2) epl += SCLS(towar, pp);
            }
            if (printserial) PrintSerial(epl);
            else PrintTCP(epl);
        }

        /// <summary>
        /// Connects to Parametry.PrinterIP on PrinterTCPPort, writes the whole script once and
        /// closes. A failure to connect or to write shows a message box and returns without
        /// raising.
        /// </summary>
        private void PrintTCP(String et)
        {
            TcpClient client = null;
            NetworkStream ns = null;
            try
            {
                client = new TcpClient(Parametry.PrinterIP, Parametry.PrinterTCPPort);
                ns = client.GetStream();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd w czasie próby połączenia z urządzeniem.\n" + ex.Message);
                return;
            }

            int bufferSize = 1024 * 4;
            byte[] buffer = new byte[bufferSize];
            try
            {
                // ASCII encoding gives one byte per character, so et.Length matches the array
                // length. Characters outside ASCII are sent as the encoder's replacement
                // character.
                buffer = Encoding.ASCII.GetBytes(et);
                ns.Write(buffer, 0, et.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd w czasie próby wydruku.\n" + ex.Message);
                return;
            }

            try
            {
                // The stream is closed before the client. An exception here is ignored because the
                // job has already been written.
                if (ns != null) ns.Close();
                if (client != null) client.Close();
            }
            catch { };
        }

        /// <summary>
        /// Sends the script through the serial port named in Parametry.konf_drukarka_port at
        /// konf_drukarka_baudrate. The other port settings keep the SerialPort defaults.
        /// </summary>
        private void PrintSerial(String et)
        {
            // A missing or empty port name stops here with a prompt, before any port object is
            // created.
            if (Parametry.konf_drukarka_port == null || Parametry.konf_drukarka_port == "")
            {
                MessageBox.Show("Wybierz port drukarki");
                return;
            }

            SerialPort COMPort = null;
            try { COMPort = new SerialPort(Parametry.konf_drukarka_port); }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd przy próbie utworzenia portu.\n" + ex.Message);
                return;
            }
            COMPort.BaudRate = Parametry.konf_drukarka_baudrate;
            COMPort.WriteBufferSize = 4096;
            // Write waits up to 10000 ms. A longer stall throws TimeoutException, which the catch
            // below reports.
            COMPort.WriteTimeout = 10000;
            try
            {
                // SerialPort.Write(string) encodes with the port's Encoding, which is ASCII by
                // default.
                if (!COMPort.IsOpen) COMPort.Open();
                COMPort.Write(et);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd przy próbie wydruku.\n" + ex.Message);
                if (COMPort != null)
                    if (COMPort.IsOpen)
                        COMPort.Close();
                return;
            }

            if (COMPort == null) return;

            if (COMPort.IsOpen)
                COMPort.Close();

            COMPort.Dispose();
        }

        /// <summary>
        /// Builds one label in CPCL: a header with label height and copy count, the name as one
        /// text line or as a MULTILINE block when it was wrapped, an optional barcode with readable
        /// text, the price in font 4, and PRINT. If assembling the string throws, the error is
        /// shown and an empty script is returned.
        /// </summary>
        private String CPCL(TowarClass towar, StructParPrint PrintPar)
        {
            fnt_height = new int[] { 9, 9, 18, 18, 18, 36 };
            fnt_width = new int[] { 8, 16, 8, 16, 32, 16 };

            // Scale factor applied to every position and size from PrintPar. For example,
            // ET_Nazwa_Left 3 becomes 24.
            int max_width = 8;

            String bc_type = "128";
            // The symbology follows the barcode length alone: 13 characters give EAN13, 8 give
            // EAN8, and any other length gives Code 128. The characters themselves are not
            // checked.
            if (towar.Barcode.Length == 13) bc_type = "EAN13";
            if (towar.Barcode.Length == 8) bc_type = "EAN8";

            Int32 width = 0;
            bool twowierszenazwa = false;
            String nazwa_wiersz1 = "";
            String nazwa_wiersz2 = "";
            String nazwa_wiersz3 = "";

            Int32 _width = (PrintPar.ET_Width - PrintPar.ET_Nazwa_Left - 4) * max_width;
            // Characters per name line: label width minus the name's left offset and a margin of
            // 4, times 8, divided by the font width and truncated. Example: ET_Width 50,
            // ET_Nazwa_Left 2 and size 0 (width 8) give (50-2-4)*8 = 352 and 352/8 = 44; size 4
            // (width 32) gives 11.
            width = (Int32)decimal.Divide(_width, fnt_width[PrintPar.ET_Nazwa_Size]);
            // A name is wrapped only when it is longer than one line. A single long word (no
            // spaces) is left unwrapped and sent on one line as it is.
            if (towar.Nazwa.Length > width)
            {
                String[] words = towar.Nazwa.Split(' ');
                if (words.Length > 1)
                {
                    twowierszenazwa = true;
                    int number = 0;
                    for (int i = 0; i < words.Length; i++)
                    {
                        if ((nazwa_wiersz1.Length + words[i].Length) <= width) nazwa_wiersz1 += words[i] + " ";
                        else
                        {
                            number = i;
                            break;
                        }
                    }
                    nazwa_wiersz1 = nazwa_wiersz1.TrimEnd(' ');
                    for (int i = number; i < words.Length; i++)
                    {
                        nazwa_wiersz2 += words[i] + " ";
                    }
                    nazwa_wiersz2 = nazwa_wiersz2.TrimEnd(' ');
                    if (nazwa_wiersz2.Length > width)
                    {
                        words = nazwa_wiersz2.Split(' ');
                        nazwa_wiersz2 = "";
                        int number2 = 0;
                        for (int i = 0; i < words.Length; i++)
                        {
                            if ((nazwa_wiersz2.Length + words[i].Length) <= width) nazwa_wiersz2 += words[i] + " ";
                            else
                            {
                                number2 = i;
                                break;
                            }
                        }
                        nazwa_wiersz2 = nazwa_wiersz2.TrimEnd(' ');
                        for (int i = number2; i < words.Length; i++)
                        {
                            nazwa_wiersz3 += words[i] + " ";
                        }
                    }
                }
            }
            nazwa_wiersz1 = nazwa_wiersz1.TrimEnd(' ');
            nazwa_wiersz2 = nazwa_wiersz2.TrimEnd(' ');
            nazwa_wiersz3 = nazwa_wiersz3.TrimEnd(' ');

            String script = "";
            try
            {
                // Header "! 0 200 200 height qty": offset 0, 200 by 200 resolution, height
                // ET_Height*8 and the copy count. For example, ET_Height 30 and count 2 give "! 0
                // 200 200 240 2". PAGE-WIDTH is ET_Width*8, and BAR-SENSE sets the media sensing
                // mode.
                script = "! 0 200 200 " + (PrintPar.ET_Height * max_width) + " " + PrintPar.ET_Count +
                   "\r\nLABEL\r\nCONTRAST 0\r\nTONE 0\r\nSPEED 2\r\nPAGE-WIDTH " + (PrintPar.ET_Width * max_width) + "\r\nBAR-SENSE\r\n";

                //-----------DRUKUJ NAZWE-----------
                if (PrintPar.ET_Nazwa)
                {
                    if (twowierszenazwa)
                    {
                        script += "MULTILINE " + (fnt_height[PrintPar.ET_Nazwa_Size] + 4) + "" +
                            "\r\nTEXT 0 " + PrintPar.ET_Nazwa_Size + " " + PrintPar.ET_Nazwa_Left * max_width + " " + PrintPar.ET_Nazwa_Top * max_width +
                            "\r\n" + nazwa_wiersz1 + "\r\n";
                        if (nazwa_wiersz2 != "") script += (nazwa_wiersz2 + "\r\n");
                        if (nazwa_wiersz3 != "") script += (nazwa_wiersz3 + "\r\n");
                        script += "ENDMULTILINE\r\n";
                    }
                    else
                    {
                        // A name that was not wrapped, because it is short or has no spaces, goes
                        // out as one T command with its original text.
                        script += "T 0 " + PrintPar.ET_Nazwa_Size + " " + PrintPar.ET_Nazwa_Left * max_width + " " + PrintPar.ET_Nazwa_Top * max_width + " " + towar.Nazwa + "\r\n";
                    }
                }

                //-----------DRUKUJ KOD KRESKOWY-----------
                if (PrintPar.ET_Barcode)
                {
                    // BARCODE-TEXT 7 0 5 turns on readable text in font 7 at offset 5. B takes the
                    // symbology, ET_Barcode_Size as narrow width, ratio 0, height, x, y and the
                    // data. The readable text is turned off again so later commands are
                    // unaffected.
                    script +=
                                "BARCODE-TEXT 7 0 5" +
                                "\r\nB " + bc_type + " " + PrintPar.ET_Barcode_Size +
                                " 0 " + PrintPar.ET_Barcode_Height * max_width + " " + PrintPar.ET_Barcode_Left * max_width + " " + PrintPar.ET_Barcode_Top * max_width + " " + towar.Barcode +
                                "\r\nBARCODE-TEXT OFF\r\n";
                }

                //-----------DRUKUJ CENE-----------
                if (PrintPar.ET_Cena)
                {
                    // The price is formatted with two decimals, and the point is replaced by a
                    // comma, so 12.5 becomes "12,50". Under a culture whose separator is already a
                    // comma, the replace has no effect.
                    script +=
                                "T 4 " + PrintPar.ET_Cena_Size + " " + PrintPar.ET_Cena_Left * max_width + " " + PrintPar.ET_Cena_Top * max_width + " " + towar.Cena1.ToString("#0.00").Replace(".", ",") + "\r\n";
                }

                script +=
                            "PRINT\r\n";
                
            }
            catch (Exception ex)
            {
                // Any exception while assembling the text is shown, and the label is dropped by
                // returning an empty script.
                MessageBox.Show(ex.Message);
                script = "";
            }
            return script;
        }

        /// <summary>
        /// Builds one label as an ^XA...^XZ block: the name in a built-in font chosen by
        /// ET_Nazwa_Size, an optional barcode, and the price in a font chosen by ET_Cena_Size. A
        /// wrapped name is sent as one field block, not as separate lines. Errors while assembling
        /// give an empty script.
        /// </summary>
        private String PPLZ(TowarClass towar, StructParPrint PrintPar)
        {
            fnt_height = new int[] { 9, 9, 18, 18, 18, 36 };
            fnt_width = new int[] { 8, 16, 8, 16, 32, 16 };
            // The result of Common.UsunPolskieLitery is stored back into towar.Nazwa, so the
            // caller's object keeps the changed name after this call.
            towar.Nazwa = (new Common()).UsunPolskieLitery(towar.Nazwa);

            int max_width = 8;

            String bc_type = "128";
            if (towar.Barcode.Length == 13) bc_type = "EAN13";
            if (towar.Barcode.Length == 8) bc_type = "EAN8";

            Int32 width = 0;
            String nazwa_wiersz1 = "";
            String nazwa_wiersz2 = "";
            String nazwa_wiersz3 = "";

            // Same width rule as in CPCL. _width itself, in scaled units, is reused below as the
            // field-block width.
            Int32 _width = (PrintPar.ET_Width - PrintPar.ET_Nazwa_Left - 4) * max_width;
            width = (Int32)decimal.Divide(_width, fnt_width[PrintPar.ET_Nazwa_Size]);
            // The wrapped lines are computed here and sent below as one field block, a single
            // long word as it is.
            if (towar.Nazwa.Length > width)
            {
                String[] words = towar.Nazwa.Split(' ');
                // This copy of the wrap keeps no wrapped flag. Below, a non-empty nazwa_wiersz1
                // serves as that flag.
                if (words.Length > 1)
                {
                    int number = 0;
                    for (int i = 0; i < words.Length; i++)
                    {
                        if ((nazwa_wiersz1.Length + words[i].Length) <= width) nazwa_wiersz1 += words[i] + " ";
                        else
                        {
                            number = i;
                            break;
                        }
                    }
                    nazwa_wiersz1 = nazwa_wiersz1.TrimEnd(' ');
                    for (int i = number; i < words.Length; i++)
                        nazwa_wiersz2 += words[i] + " ";
                    
                    nazwa_wiersz2 = nazwa_wiersz2.TrimEnd(' ');
                    if (nazwa_wiersz2.Length > width)
                    {
                        words = nazwa_wiersz2.Split(' ');
                        nazwa_wiersz2 = "";
                        int number2 = 0;
                        for (int i = 0; i < words.Length; i++)
                        {
                            if ((nazwa_wiersz2.Length + words[i].Length) <= width) nazwa_wiersz2 += words[i] + " ";
                            else
                            {
                                number2 = i;
                                break;
                            }
                        }
                        nazwa_wiersz2 = nazwa_wiersz2.TrimEnd(' ');
                        for (int i = number2; i < words.Length; i++)
                            nazwa_wiersz3 += words[i] + " ";
                    }
                }
            }
            nazwa_wiersz1 = nazwa_wiersz1.TrimEnd(' ');
            nazwa_wiersz2 = nazwa_wiersz2.TrimEnd(' ');
            nazwa_wiersz3 = nazwa_wiersz3.TrimEnd(' ');

            // A field block of the line width with up to three lines, broken at \&.
            String nazwa_pole = "^FD" + towar.Nazwa;
            // ^FB also gets line spacing 0, left justification and no hanging indent. When the
            // first word is longer than width, nazwa_wiersz1 stays empty and the whole name is
            // sent unwrapped.
            if (nazwa_wiersz1 != "")
                nazwa_pole = "^FB" + _width + ",3,0,L,0^FD" + nazwa_wiersz1 + "\\&" + nazwa_wiersz2 + "\\&" + nazwa_wiersz3;

            String script = "";
            try
            {
                // ^MUD sets dots as units and ^MNY selects non-continuous media. ^LL and ^PW give
                // height and width times 8. ^PQ asks for ET_Count labels, with pause count 0,
                // ET_Count replicates and no pause override.
                script = "^XA" + 
                    "^MUD" + 
                    "^MNY" + 
                    "^LL" + PrintPar.ET_Height * max_width +
                    "^PQ" + PrintPar.ET_Count + ",0," + PrintPar.ET_Count + ",N" +
                    "^PW" + PrintPar.ET_Width * max_width + "\r\n";

                //-----------DRUKUJ NAZWE-----------
                if (PrintPar.ET_Nazwa)
                {
                    // Sizes 0 to 6 map to fonts A, B, C, E, F, G and H. Any other size writes no
                    // name.
                    if (PrintPar.ET_Nazwa_Size == 0)
                    {
                        script += "^AA" + "^FO" + PrintPar.ET_Nazwa_Left * max_width + "," + PrintPar.ET_Nazwa_Top * max_width + nazwa_pole + "^FS\r\n";
                    }
                    if (PrintPar.ET_Nazwa_Size == 1)
                    {
                        script += "^AB" + "^FO" + PrintPar.ET_Nazwa_Left * max_width + "," + PrintPar.ET_Nazwa_Top * max_width + nazwa_pole + "^FS\r\n";
                    }
                    if (PrintPar.ET_Nazwa_Size == 2)
                    {
                        script += "^AC" + "^FO" + PrintPar.ET_Nazwa_Left * max_width + "," + PrintPar.ET_Nazwa_Top * max_width + nazwa_pole + "^FS\r\n";
                    }
                    if (PrintPar.ET_Nazwa_Size == 3)
                    {
                        script += "^AE" + "^FO" + PrintPar.ET_Nazwa_Left * max_width + "," + PrintPar.ET_Nazwa_Top * max_width + nazwa_pole + "^FS\r\n";
                    }
                    if (PrintPar.ET_Nazwa_Size == 4)
                    {
                        script += "^AF" + "^FO" + PrintPar.ET_Nazwa_Left * max_width + "," + PrintPar.ET_Nazwa_Top * max_width + nazwa_pole + "^FS\r\n";
                    }
                    if (PrintPar.ET_Nazwa_Size == 5)
                    {
                        script += "^AG" + "^FO" + PrintPar.ET_Nazwa_Left * max_width + "," + PrintPar.ET_Nazwa_Top * max_width + nazwa_pole + "^FS\r\n";
                    }
                    if (PrintPar.ET_Nazwa_Size == 6)
                    {
                        script += "^AH" + "^FO" + PrintPar.ET_Nazwa_Left * max_width + "," + PrintPar.ET_Nazwa_Top * max_width + nazwa_pole + "^FS\r\n";
                    }
                }

                //-----------DRUKUJ KOD KRESKOWY-----------
                if (PrintPar.ET_Barcode)
                {
                    // ^BY sets module width 2*ET_Barcode_Size, ratio 3.0 and height
                    // ET_Barcode_Height*8. For example, size 2 gives module width 4.
                    script += "^BY" + (2* PrintPar.ET_Barcode_Size) + ",3.0," + PrintPar.ET_Barcode_Height * max_width + "\r\n";
                    script += 
                                "^FO" + PrintPar.ET_Barcode_Left * max_width + "," + PrintPar.ET_Barcode_Top * max_width;
                    // Each symbology command repeats the height and requests readable text below
                    // the bars (Y) and not above them (N). Code 128 also sets the check digit flag
                    // Y and mode A (automatic).
                    if (bc_type == "EAN13")
                        script += "^BEN," + PrintPar.ET_Barcode_Height * max_width + ",Y,N^FD" + towar.Barcode + "^FS\r\n";
                    if (bc_type == "EAN8")
                        script += "^B8N," + PrintPar.ET_Barcode_Height * max_width + ",Y,N^FD" + towar.Barcode + "^FS\r\n";
                    if (bc_type == "128")
                        script += "^BCN," + PrintPar.ET_Barcode_Height * max_width + ",Y,N,Y,A^FD" + towar.Barcode + "^FS\r\n";
                }

                //-----------DRUKUJ CENE-----------
                if (PrintPar.ET_Cena)
                {
                    // Sizes 0 to 6 map to price fonts P to V. The price uses the default ToString
                    // with the point replaced by a comma, so unlike CPCL the decimals are not
                    // fixed at two.
                    if (PrintPar.ET_Cena_Size == 0)
                    {
                        script += "^AP" + "^FO" + PrintPar.ET_Cena_Left * max_width + "," + PrintPar.ET_Cena_Top * max_width + "^FD" + towar.Cena1.ToString().Replace(".",",") + "^FS\r\n";
                    }
                    if (PrintPar.ET_Cena_Size == 1)
                    {
                        script += "^AQ" + "^FO" + PrintPar.ET_Cena_Left * max_width + "," + PrintPar.ET_Cena_Top * max_width + "^FD" + towar.Cena1.ToString().Replace(".", ",") + "^FS\r\n";
                    }
                    if (PrintPar.ET_Cena_Size == 2)
                    {
                        script += "^AR" + "^FO" + PrintPar.ET_Cena_Left * max_width + "," + PrintPar.ET_Cena_Top * max_width + "^FD" + towar.Cena1.ToString().Replace(".", ",") + "^FS\r\n";
                    }
                    if (PrintPar.ET_Cena_Size == 3)
                    {
                        script += "^AS" + "^FO" + PrintPar.ET_Cena_Left * max_width + "," + PrintPar.ET_Cena_Top * max_width + "^FD" + towar.Cena1.ToString().Replace(".", ",") + "^FS\r\n";
                    }
                    if (PrintPar.ET_Cena_Size == 4)
                    {
                        script += "^AT" + "^FO" + PrintPar.ET_Cena_Left * max_width + "," + PrintPar.ET_Cena_Top * max_width + "^FD" + towar.Cena1.ToString().Replace(".", ",") + "^FS\r\n";
                    }
                    if (PrintPar.ET_Cena_Size == 5)
                    {
                        script += "^AU" + "^FO" + PrintPar.ET_Cena_Left * max_width + "," + PrintPar.ET_Cena_Top * max_width + "^FD" + towar.Cena1.ToString().Replace(".", ",") + "^FS\r\n";
                    }
                    if (PrintPar.ET_Cena_Size == 6)
                    {
                        script += "^AV" + "^FO" + PrintPar.ET_Cena_Left * max_width + "," + PrintPar.ET_Cena_Top * max_width + "^FD" + towar.Cena1.ToString().Replace(".", ",") + "^FS\r\n";
                    }
                }

                // ^XZ ends the label. Labels concatenated by DrukujEtykiety each carry their own
                // ^XA...^XZ pair.
                script +=
                            "^XZ\r\n";

                

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                script = "";
            }
            return script;
        }

        /// <summary>
        /// Builds one label in a third command set, with its own font tables. Each name line and
        /// the price are single-quoted T commands, the barcode is a B1 command, and a final P
        /// prints ET_Count copies. As in PPLZ, the name is passed through Common.UsunPolskieLitery
        /// and stored back into towar.
        /// </summary>
        private String SCLS(TowarClass towar, StructParPrint PrintPar)
        {
            // These tables have six entries, so ET_Nazwa_Size must be 0 to 5 here.
            fnt_height = new int[] { 15, 20, 25, 30, 38, 50 };
            fnt_width = new int[] { 9, 12, 16, 19, 24, 32 };
            towar.Nazwa = (new Common()).UsunPolskieLitery(towar.Nazwa);

            int max_width = 8;

            String bc_type = "128";
            if (towar.Barcode.Length == 13) bc_type = "EAN13";
            if (towar.Barcode.Length == 8) bc_type = "EAN8";

            Int32 width = 0;
            bool twowierszenazwa = false;
            String nazwa_wiersz1 = "";
            String nazwa_wiersz2 = "";
            String nazwa_wiersz3 = "";

            Int32 _width = (PrintPar.ET_Width - PrintPar.ET_Nazwa_Left - 4) * max_width;
            // Example with these tables: ET_Width 50 and ET_Nazwa_Left 2 give 352, and size 2
            // (width 16) gives 22 characters per line.
            width = (Int32)decimal.Divide(_width, fnt_width[PrintPar.ET_Nazwa_Size]);
            if (towar.Nazwa.Length > width)
            {
                String[] words = towar.Nazwa.Split(' ');
                if (words.Length > 1)
                {
                    twowierszenazwa = true;
                    int number = 0;
                    for (int i = 0; i < words.Length; i++)
                    {
                        if ((nazwa_wiersz1.Length + words[i].Length) <= width) nazwa_wiersz1 += words[i] + " ";
                        else
                        {
                            number = i;
                            break;
                        }
                    }
                    nazwa_wiersz1 = nazwa_wiersz1.TrimEnd(' ');
                    for (int i = number; i < words.Length; i++)
                        nazwa_wiersz2 += words[i] + " ";
                    
                    nazwa_wiersz2 = nazwa_wiersz2.TrimEnd(' ');
                    if (nazwa_wiersz2.Length > width)
                    {
                        words = nazwa_wiersz2.Split(' ');
                        nazwa_wiersz2 = "";
                        int number2 = 0;
                        for (int i = 0; i < words.Length; i++)
                        {
                            if ((nazwa_wiersz2.Length + words[i].Length) <= width) nazwa_wiersz2 += words[i] + " ";
                            else
                            {
                                number2 = i;
                                break;
                            }
                        }
                        nazwa_wiersz2 = nazwa_wiersz2.TrimEnd(' ');
                        for (int i = number2; i < words.Length; i++)
                            nazwa_wiersz3 += words[i] + " ";
                    }
                }
            }
            nazwa_wiersz1 = nazwa_wiersz1.TrimEnd(' ');
            nazwa_wiersz2 = nazwa_wiersz2.TrimEnd(' ');
            nazwa_wiersz3 = nazwa_wiersz3.TrimEnd(' ');

            String script = "";
            try
            {
                // CB clears the buffer and is followed by fixed SS3 and SD10 settings. SW is
                // ET_Width*8, and SL is ET_Height*8 with a second value of 16.
                script = "CB\r\n";
                script += "SS3\r\n";
                script += "SD" + "10" + "\r\n";
                script += "SW" + (PrintPar.ET_Width * max_width) + "\r\n";
                script += "SL" + (PrintPar.ET_Height * max_width) + ",16" + "\r\n";

                //-----------DRUKUJ NAZWE-----------
                if (PrintPar.ET_Nazwa)
                {
                    if (twowierszenazwa)
                    {
                        // Text is delimited by single quotes, so apostrophes are removed from each
                        // line before it is sent.
                        script += "T" + PrintPar.ET_Nazwa_Left * max_width + "," + PrintPar.ET_Nazwa_Top * max_width +
                            "," + PrintPar.ET_Nazwa_Size + ",0,0,0,0,N,N,\'" + nazwa_wiersz1.Replace("\'","")+"\'\r\n";
                        // The second line is placed one font height below the first, and a third
                        // line one more below.
                        script += "T" + PrintPar.ET_Nazwa_Left * max_width + "," + (PrintPar.ET_Nazwa_Top * max_width + fnt_height[PrintPar.ET_Nazwa_Size]) +
                            "," + PrintPar.ET_Nazwa_Size + ",0,0,0,0,N,N,\'" + nazwa_wiersz2.Replace("\'", "") + "\'\r\n";
                        if (nazwa_wiersz3 != "")
                            script += "T" + PrintPar.ET_Nazwa_Left * max_width + "," + (PrintPar.ET_Nazwa_Top * max_width + 2 * fnt_height[PrintPar.ET_Nazwa_Size]) +
                                "," + PrintPar.ET_Nazwa_Size + ",0,0,0,0,N,N,\'" + nazwa_wiersz3.Replace("\'", "") + "\'\r\n";
                    }
                    else
                    {
                        script += "T" + PrintPar.ET_Nazwa_Left*max_width + "," + PrintPar.ET_Nazwa_Top * max_width +
                            "," + PrintPar.ET_Nazwa_Size + ",0,0,0,0,N,N,\'" + towar.Nazwa.Replace("\'", "") + "\'\r\n";
                    }
                    
                }

                //-----------DRUKUJ KOD KRESKOWY-----------
                if (PrintPar.ET_Barcode)
                {
                    // B1 uses type 7 for EAN13, 8 for EAN8 and 1 otherwise. The two width values
                    // are ET_Barcode_Size+2 and twice that (size 1 gives 3 and 6), followed by
                    // height ET_Barcode_Height*8.
                    if (bc_type == "EAN13")
                    {
                        script += "B1" + PrintPar.ET_Barcode_Left * max_width + "," + PrintPar.ET_Barcode_Top * max_width + ",7," + (PrintPar.ET_Barcode_Size+2) + "," + ((PrintPar.ET_Barcode_Size+2) * 2) + "," + (PrintPar.ET_Barcode_Height * max_width) + ",0,1,\'" + towar.Barcode + "'\r\n";
                    }
                    if (bc_type == "EAN8")
                    {
                        script += "B1" + PrintPar.ET_Barcode_Left * max_width + "," + PrintPar.ET_Barcode_Top * max_width + ",8," + (PrintPar.ET_Barcode_Size + 2) + "," + ((PrintPar.ET_Barcode_Size + 2) * 2) + "," + (PrintPar.ET_Barcode_Height * max_width) + ",0,1,\'" + towar.Barcode + "'\r\n";
                    }
                    if (bc_type == "128")
                    {
                        script += "B1" + PrintPar.ET_Barcode_Left * max_width + "," + PrintPar.ET_Barcode_Top * max_width + ",1," + (PrintPar.ET_Barcode_Size + 2) + "," + ((PrintPar.ET_Barcode_Size + 2) * 2) + "," + (PrintPar.ET_Barcode_Height * max_width) + ",0,1,\'" + towar.Barcode + "'\r\n";
                    }
                }

                //-----------DRUKUJ CENE-----------
                if (PrintPar.ET_Cena)
                {
                    // ET_Cena_Size is passed directly as the font index. The price uses the
                    // default ToString with the point replaced by a comma.
                    script += "T" + PrintPar.ET_Cena_Left * max_width + "," + PrintPar.ET_Cena_Top * max_width +
                            "," + PrintPar.ET_Cena_Size + ",0,0,0,0,N,N,\'" + towar.Cena1.ToString().Replace(".",",") + "\'\r\n";
                }


                // P closes this label's commands and prints it ET_Count times.
                script += "P" + PrintPar.ET_Count + "\r\n";

            }
            catch (Exception ex)
            {
                // Any exception while assembling the text is shown, and an empty script is
                // returned so nothing is sent for this label.
                MessageBox.Show(ex.Message);
                script = "";
            }
            return script;
        }
    }
}
