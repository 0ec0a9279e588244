/*
 * Shows the documents stored in the local SQL Server Compact database as a list and runs the
 * actions for the focused row: adding or completing positions, preview, export to a PC or an FTP
 * server, deletion, printing to a serial printer, and import of completion documents from FTP. The
 * per-row actions read the document id from the row's hidden second column, and most of them load
 * a DokumentClass and refresh the summary labels under the list when a dialog closes. Exports
 * first write the document to a text file in Program.ApplicationPath, then hand that file and the
 * progress overlay to Common for sending, and may then delete the document in one transaction.
 * Printing fills a CPCL or ZPL-style template with header fields and one generated line per
 * position, then writes it to the configured COM port. The FTP import downloads one file, inserts
 * one dokumenty row per distinct document number, and then adds the positions in a second pass
 * over the same file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Net;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Drawing;
using System.IO.Ports;

namespace Zalvolia.Okna
{
    /// <summary>
    /// Full-screen form laid out for a 240x320 display and driven by keypad or touch. Its buttons,
    /// its context menu and the KeyPress dispatcher all lead to the same handler methods.
    /// </summary>
    public class DokumentyLista : Form
    {
        /// <summary>
        /// Re-entry guard for buttonGetFromFTP_Click. It is set while a download and import run, so
        /// a second press (for example one processed during Application.DoEvents) returns at once.
        /// Each early return of that handler and its normal end clear it.
        /// </summary>
        bool Pending = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel_dokumentstary;
        private System.Windows.Forms.Button buttonESC;
        private System.Windows.Forms.Label labelTYP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label labelViewKontrahent;
        /// <summary>
        /// Rows are filled only by FillListView. The zero-width columns carry the id, type and
        /// completion flag that the handlers read back.
        /// </summary>
        private System.Windows.Forms.ListView lista;
        /// <summary>
        /// panel1 holds label_transmisja, label_import and progressBar1. These controls are passed
        /// to Common.SendToPC and SendToFTP so those methods can report progress. The export
        /// handlers show the panel before they prepare a file and hide it when they finish.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_transmisja;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label_import;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.Button buttonSkanuj;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonDrukuj;
        private System.Windows.Forms.Button buttonWyslijFTP;
        private System.Windows.Forms.Button buttonWyslijPC;
        private System.Windows.Forms.Button buttonPodglad;
        private System.Windows.Forms.Button buttonGetFromFTP;
        /// <summary>
        /// This separate transfer panel is used only by the FTP download and the import.
        /// Dokumenty_Load adds it to the form's controls at y 234 and hides it. GetFileFromFTP and
        /// WczytajDokumentyKompletacja show it while they work.
        /// </summary>
        PanTran PanelT = new PanTran();

        /// <summary>
        /// Builds the list before the form is shown, so the first document is already selected.
        /// FormInitialization runs before InitializeComponent. SelectedIndexChanged is subscribed
        /// here, not in the layout code.
        /// </summary>
        public DokumentyLista()
        {
            new Zalvolia.FullScreenComponents.FormInitialization().Execute(this);
            InitializeComponent();

            lista.SelectedIndexChanged += new EventHandler(lista_SelectedIndexChanged);

            // Clears the summary labels. lista_SelectedIndexChanged fills them later from the
            // focused row.
            this.labelTYP.Text = "";
            this.label3.Text = this.labelViewKontrahent.Text = "";
            this.labelViewKontrahent.Text = "";

                // Six columns are read. FillListView makes column 0 the row text and the rest
                // subitems, so SubItems[1] is id_dokumentu, [2] typ, [3] nazwa_kontrahenta and [4]
                // kompletacja. Every handler below depends on that order.
                SqlCeCommand command = new SqlCeCommand("SELECT numer,id_dokumentu,typ,nazwa_kontrahenta,kompletacja,data FROM dokumenty", Program.ConnectionCE);
                string[] kolumny = new string[6] { "numer", "id", "typ", "kontrahent", "kompletacja","data" };
                // Only numer and data are visible, because the id, type, counterparty and
                // completion columns get width 0. With the layout width of 240, numer gets 98
                // pixels and data gets 140.
                int[] szerokosci = new int[6] { lista.Width - 142, 0,0,0,0,140};
                this.FillListView(command, kolumny, szerokosci);
                command.Dispose();

                // Focusing and selecting the first row gives keypad navigation a starting point.
                // With an empty list nothing is selected, so the row-based handlers return early.
                this.lista.Focus();
                if (this.lista.Items.Count > 0)
                {
                    this.lista.Items[0].Focused = true;
                    this.lista.Items[0].Selected = true;
                }

        }

        /// <summary>
        /// Document shared by the action handlers and the print builders. Each handler replaces it
        /// with a fresh DokumentClass before loading, and PrzygotujDokumentCPCL and
        /// PrzygotujDokumentPPLZ reload it by id, so it holds whatever the last action loaded.
        /// </summary>
        private DokumentClass Dokument = new DokumentClass();

        /// <summary>
        /// Rebuilds the list with the constructor's query and widths and moves the selection to the
        /// first row. buttonGetFromFTP_Click calls it after an import has added documents.
        /// </summary>
        private void OdswiezListe()
        {
                ListViewItem item_selected = this.lista.FocusedItem;
                this.label3.Text = "";
                SqlCeCommand command = new SqlCeCommand("SELECT numer,id_dokumentu,typ,nazwa_kontrahenta,kompletacja,data FROM dokumenty", Program.ConnectionCE);
                string[] kolumny = new string[6] { "numer", "id", "typ", "kontrahent", "kompletacja","data" };
                int[] szerokosci = new int[6] { lista.Width - 142, 0,0,0,0,140 };
                this.FillListView(command, kolumny, szerokosci);
                command.Dispose();
                if (this.lista.Items.Count > 0)
                {
                    this.lista.Items[0].Selected = true;
                    this.lista.Items[0].Focused = true;
                }
                // Calls the selection handler directly so the type, counterparty and totals labels
                // are rebuilt from whichever row is focused after the reload.
                this.lista_SelectedIndexChanged(null, null);
                this.lista.Focus();
        }

        private void buttonESC_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// Opens the editing dialog that fits the focused document. A completion document needs at
        /// least one position and goes to PozycjaKompletacja. Any other document opens DodajPozycje
        /// even when it is empty, so positions can be added to it.
        /// </summary>
        private void pictureBoxSkanuj_Click(object sender, EventArgs e)
        {
            if (this.lista.Items.Count == 0) return;
            if (this.lista.FocusedItem == null) return;
            ListViewItem temp_item = this.lista.FocusedItem;

            this.Dokument = new DokumentClass();
            // The id comes from the hidden SubItems[1]. If the load fails, the handler ends
            // without a message.
            if (!this.Dokument.WczytajZBazy(int.Parse(temp_item.SubItems[1].Text))) return;
            if (this.Dokument.Kompletacja)
            {
                if (this.Dokument.IlePozycji==0){MessageBox.Show("Dokument nie zawiera pozycji !");return;}
                PozycjaKompletacja Okno_PozycjaK = new PozycjaKompletacja();
                Okno_PozycjaK.Dokument = this.Dokument;
                Okno_PozycjaK.ShowDialog();
                Okno_PozycjaK.Dispose();
                // The dialog may have changed the positions, so the summary labels are reloaded
                // from the database for the same id.
                this.OdswiezInfoDokumentu(Dokument.IdDokumentu);
            }
            else
            {
                DodajPozycje Okno_DodajPozycje = new DodajPozycje(this.Dokument);
                Okno_DodajPozycje.ShowDialog();
                Okno_DodajPozycje.Dispose();
                this.OdswiezInfoDokumentu(Dokument.IdDokumentu);
            }
            GC.Collect();
        }

        /// <summary>
        /// Opens DokPodgladL for the focused document. Documents with no positions are refused. The
        /// summary labels are refreshed after the dialog closes.
        /// </summary>
        private void pictureBoxEdytuj_Click(object sender, EventArgs e)
        {
            if (this.lista.Items.Count == 0) return;
            if (this.lista.FocusedItem == null) return;
            ListViewItem temp_item = this.lista.FocusedItem;

            this.Dokument = new DokumentClass();
            if (!this.Dokument.WczytajZBazy(int.Parse(temp_item.SubItems[1].Text))) return;
            if (this.Dokument.IlePozycji == 0){MessageBox.Show("Dokument nie zawiera żadnej pozycji");return;}
            DokPodgladL PodgladDok = new DokPodgladL();
            PodgladDok.Dokument = this.Dokument;
            PodgladDok.ShowDialog();
            PodgladDok.Dispose();
            this.OdswiezInfoDokumentu(Dokument.IdDokumentu);
            GC.Collect();
        }

        /// <summary>
        /// Exports the focused document to a text file and sends it to a PC through
        /// Common.SendToPC. Completion documents need FormatKompletOut and are written by
        /// Common.ZapiszDokumentKompletacjaDoPliku to po_kompletacji.txt. Other documents need
        /// FormatDokumenty and are written by ZapiszDokEDI or ZapiszDokumentDoPliku to dok2pc.txt.
        /// After a successful send, DeleteAfterTransmission and AskBeforeDelete decide whether the
        /// document is removed.
        /// </summary>
        private void pictureBoxDoPC_Click(object sender, EventArgs e)
        {
            if (this.lista.Items.Count == 0) return;
            if (this.lista.FocusedItem == null) return;
            ListViewItem temp_item = this.lista.FocusedItem;

            this.Dokument = new DokumentClass();
            if (!this.Dokument.WczytajZBazy(int.Parse(temp_item.SubItems[1].Text))) return;
            if (this.Dokument.IlePozycji == 0) { MessageBox.Show("Dokument nie zawiera żadnej pozycji"); return; }
            enumRezultatZapisu rezZap;
            string plikdoPC="";
            if (Dokument.Kompletacja)
            {
                // An empty format aborts before panel1 is shown, so there is nothing to hide yet.
                if (Parametry.FormatKompletOut == "")
                {
                    MessageBox.Show("Nie zdefiniowano formatu dla funkcji eksportu dokumentów z kompletacji.\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                this.label_transmisja.Text = "";
                this.label_import.Text = "Trwa przygotowywanie danych";
                this.progressBar1.Value = 0;
                // Shows the progress overlay and lets the message loop paint it before the file
                // write starts on this thread.
                this.panel1.Visible = true; this.panel1.Show(); this.panel1.Refresh();
                Application.DoEvents();
                rezZap = new Common().ZapiszDokumentKompletacjaDoPliku(Program.ApplicationPath + "\\po_kompletacji.txt", Dokument.IdDokumentu);
                plikdoPC = Program.ApplicationPath + "\\po_kompletacji.txt";
            }
            else
            {
                if (Parametry.FormatDokumenty == "")
                {
                    MessageBox.Show("Nie zdefiniowano formatu dla funkcji eksportu dokumentów\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                this.label_transmisja.Text = "";
                this.label_import.Text = "Trwa przygotowywanie danych";
                this.progressBar1.Value = 0;
                this.panel1.Visible = true; this.panel1.Show(); this.panel1.Refresh();
                Application.DoEvents();

                // FormatDokumentyEDI selects the EDI writer. Otherwise the configured text format
                // is used. Both write to the same path.
                if (Parametry.FormatDokumentyEDI)
                {
                    rezZap = this.Dokument.ZapiszDokEDI(Program.ApplicationPath + "\\dok2pc.txt");
                }
                else
                {
                    rezZap = this.Dokument.ZapiszDokumentDoPliku(Program.ApplicationPath + "\\dok2pc.txt");
                }
                plikdoPC = Program.ApplicationPath + "\\dok2pc.txt";
            }

            // Any result other than Powodzenie stops here. BrakDanych gets its own message, and
            // any other result is shown by its enum name.
            if (rezZap != enumRezultatZapisu.Powodzenie)
            {
                this.panel1.Hide();
                this.panel1.Visible = false;
                if (rezZap == enumRezultatZapisu.BrakDanych)
                {
                    MessageBox.Show("Brak danych do wyeksportowania.");
                    return;
                }
                MessageBox.Show("Błąd przy próbie wyeksportowania danych.\n" + rezZap.ToString());
                return;
            }

            enumTransmissionErrorCode ErrorCode = enumTransmissionErrorCode.Unknown;
            // SendToPC receives the overlay controls so it can update the labels and the bar while
            // it sends the prepared file.
            ErrorCode = new Common().SendToPC(plikdoPC, this.panel1, this.label_transmisja, this.label_import, this.progressBar1);

            if (ErrorCode == enumTransmissionErrorCode.Success)
            {
                // Deletion happens only after a Success result. With AskBeforeDelete the user can
                // keep the document, which ends the handler with the overlay hidden.
                if (Parametry.DeleteAfterTransmission)
                {
                    if (Parametry.AskBeforeDelete)
                    {
                        if (MessageBox.Show("Dokument został przesłany.\nCzy chcesz usunąć dokument?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        {
                            this.panel1.Visible = false;
                            return;
                        }
                    }

                    //usuwanie ---------------------------------------------------------------------------------
                    SqlCeCommand command = new SqlCeCommand("DELETE FROM pozycje WHERE id_dokumentu=@id_dokument", Program.ConnectionCE);
                    // Positions are deleted before the document header, both in one transaction.
                    // If either statement throws, both are rolled back and the document stays
                    // whole.
                    SqlCeCommand command2 = new SqlCeCommand("DELETE FROM dokumenty WHERE id_dokumentu=@id_dokument", Program.ConnectionCE);
                    command.Parameters.AddWithValue("@id_dokument", int.Parse(temp_item.SubItems[1].Text));
                    command2.Parameters.AddWithValue("@id_dokument", int.Parse(temp_item.SubItems[1].Text));

                    SqlCeTransaction trans = Program.ConnectionCE.BeginTransaction();
                    command.Transaction = command2.Transaction = trans;
                    try
                    {
                        command.ExecuteNonQuery();
                        command2.ExecuteNonQuery();
                        trans.Commit();
                        // After the commit the list is rebuilt and the first row selected. When no
                        // documents remain, the summary labels are cleared, because no selection
                        // will refresh them.
                        SqlCeCommand command3 = new SqlCeCommand("SELECT numer,id_dokumentu,typ,nazwa_kontrahenta,kompletacja FROM dokumenty", Program.ConnectionCE);
                        string[] kolumny = new string[5] { "numer", "id", "typ", "kontrahent", "kompletacja" };
                        int[] szerokosci = new int[5] { lista.Width - 2, 0,0,0,0 };
                        this.FillListView(command3, kolumny, szerokosci);
                        command3.Dispose();

                        this.lista.Focus();
                        if (this.lista.Items.Count > 0)
                        {
                            this.lista.Items[0].Focused = true;
                            this.lista.Items[0].Selected = true;
                        }
                        else
                        {
                            this.labelTYP.Text=this.labelViewKontrahent.Text=this.label3.Text="";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rollback leaves both tables as they were. The exception text is the only
                        // report.
                        trans.Rollback();
                        MessageBox.Show(ex.Message);
                    }
                    trans.Dispose();
                    command.Dispose();
                    command2.Dispose();
                }
            }
            else
            {
                // An Unknown result shows no message here. Other codes are turned into text by
                // KomunikatBleduTransmisji, and an empty text is not shown.
                if (ErrorCode != enumTransmissionErrorCode.Unknown)
                {
                    string Komunikat = "";
                    Komunikat = new Common().KomunikatBleduTransmisji(ErrorCode);
                    if (Komunikat!="") MessageBox.Show(Komunikat, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            this.panel1.Visible = false;
        }

        /// <summary>
        /// Follows the same export flow as pictureBoxDoPC_Click, but writes to separate files
        /// (po_kompletacjiftp.txt, dok2ftp.txt) and sends through Common.SendToFTP, which also
        /// needs a remote file name. The same optional deletion follows a successful send.
        /// </summary>
        private void pictureBoxFTP_Click(object sender, EventArgs e)
        {
            if (this.lista.Items.Count == 0) return;
            if (this.lista.FocusedItem == null) return;
            ListViewItem temp_item = this.lista.FocusedItem;

            this.Dokument = new DokumentClass();

            // The wait cursor covers only the database load. Each exit in this stretch restores
            // the default cursor.
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            if (!this.Dokument.WczytajZBazy(int.Parse(temp_item.SubItems[1].Text)))
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                return;
            }
            if (this.Dokument.IlePozycji == 0)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                MessageBox.Show("Dokument nie zawiera żadnej pozycji"); return;
            }
            enumRezultatZapisu rezZap;
            string plikdoPC="";

            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            if (Dokument.Kompletacja)
            {
                if (Parametry.FormatKompletOut == "")
                {
                    MessageBox.Show("Nie zdefiniowano formatu dla funkcji eksportu dokumentów z kompletacji.\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    this.panel1.Visible = false;
                    return;
                }
                // plikdoPC is set before the export, so the same path is used for both writing and
                // sending.
                plikdoPC = Program.ApplicationPath + "\\po_kompletacjiftp.txt";
                this.label_transmisja.Text = "";
                this.label_import.Text = "Trwa przygotowywanie danych";
                this.progressBar1.Value = 0;
                this.panel1.Visible = true; this.panel1.Show(); this.panel1.Refresh();
                Application.DoEvents();
                rezZap = new Common().ZapiszDokumentKompletacjaDoPliku(Program.ApplicationPath + "\\po_kompletacjiftp.txt", Dokument.IdDokumentu);
                
            }
            else
            {
                if (Parametry.FormatDokumenty == "")
                {
                    MessageBox.Show("Nie zdefiniowano formatu dla funkcji eksportu dokumentów\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                plikdoPC = Program.ApplicationPath + "\\dok2ftp.txt";
                this.label_transmisja.Text = "";
                this.label_import.Text = "Trwa przygotowywanie danych";
                this.progressBar1.Value = 0;
                this.panel1.Visible = true; this.panel1.Show(); this.panel1.Refresh();
                Application.DoEvents();

                if (Parametry.FormatDokumentyEDI)
                {
                    rezZap = this.Dokument.ZapiszDokEDI(Program.ApplicationPath + "\\dok2ftp.txt");
                }
                else
                {
                    rezZap = this.Dokument.ZapiszDokumentDoPliku(Program.ApplicationPath + "\\dok2ftp.txt");
                }
            }
            if (rezZap != enumRezultatZapisu.Powodzenie)
            {
                this.panel1.Visible = false;
                if (rezZap == enumRezultatZapisu.BrakDanych)
                {
                    MessageBox.Show("Brak danych do wyeksportowania.");
                    return;
                }
                MessageBox.Show("Błąd przy próbie wyeksportowania danych.\n" + rezZap.ToString());
                return;
            }

            //odczytywanie nazwy pliku wynikowego
            string converted_filename = "";
            // With FTPRNameMethod 0 the file is sent under the fixed FTPResultFileName. Any other
            // value uses the document number passed through SprawdzNazwe.ZamienNazwe.
            if (Parametry.FTPRNameMethod == 0)
            {
                converted_filename = Parametry.FTPResultFileName;
            }
            else
            {
                converted_filename = Dokument.NrDokumentu;
                converted_filename = Zalvolia.Tools.SprawdzNazwe.ZamienNazwe(converted_filename);
            }

            // An empty name from either branch aborts after the local file was written. This
            // handler does not remove that file.
            if (converted_filename == "")
            {
                this.panel1.Visible = false;
                MessageBox.Show("Nie zdefiniowano nazwy pliku wyjściowego z dokumentem");
                return;
            }

            bool res=false;
            // Any exception from SendToFTP counts as a failed send. When res is false, this
            // handler shows no message of its own and only hides the overlay at the end.
            try { res = new Common().SendToFTP(plikdoPC, converted_filename, this.panel1, this.label_transmisja, this.progressBar1); }
            catch{ res = false;  }
            if (res) {//sposrawdzenie czy wyslano poprawnie

                // Uses the same deletion rules and transaction as the PC export: a
                // Success-equivalent result, an optional question, then positions before header.
                if (Parametry.DeleteAfterTransmission)
                {
                    if (Parametry.AskBeforeDelete)
                    {
                        if (MessageBox.Show("Dokument został przesłany.\nCzy chcesz usunąć dokument?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        {
                            this.panel1.Visible = false;
                            return;
                        }
                    }

                    //usuwanie ---------------------------------------------------------------------------------
                    SqlCeCommand command = new SqlCeCommand("DELETE FROM pozycje WHERE id_dokumentu=@id_dokument", Program.ConnectionCE);
                    SqlCeCommand command2 = new SqlCeCommand("DELETE FROM dokumenty WHERE id_dokumentu=@id_dokument", Program.ConnectionCE);
                    command.Parameters.AddWithValue("@id_dokument", int.Parse(temp_item.SubItems[1].Text));
                    command2.Parameters.AddWithValue("@id_dokument", int.Parse(temp_item.SubItems[1].Text));

                    SqlCeTransaction trans = Program.ConnectionCE.BeginTransaction();
                    command.Transaction = command2.Transaction = trans;
                    try
                    {
                        command.ExecuteNonQuery();
                        command2.ExecuteNonQuery();
                        trans.Commit();
                        SqlCeCommand command3 = new SqlCeCommand("SELECT numer,id_dokumentu,typ,nazwa_kontrahenta,kompletacja FROM dokumenty", Program.ConnectionCE);
                        string[] kolumny = new string[5] { "numer", "id", "typ", "kontrahent", "kompletacja" };
                        int[] szerokosci = new int[5] { lista.Width - 2, 0,0,0,0 };
                        this.FillListView(command3, kolumny, szerokosci);
                        command3.Dispose();

                        this.lista.Focus();
                        if (this.lista.Items.Count > 0)
                        {
                            this.lista.Items[0].Focused = true;
                            this.lista.Items[0].Selected = true;
                        }
                        else
                        {
                            this.labelTYP.Text = this.labelViewKontrahent.Text = this.label3.Text = "";
                        }
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        MessageBox.Show(ex.Message);
                    }
                    trans.Dispose();
                    command.Dispose();
                    command2.Dispose();
                }
            }
            this.panel1.Visible = false;
        }

        /// <summary>
        /// Deletes the focused document after a Yes answer, without any transfer check. It uses the
        /// same two-statement transaction and the same list rebuild as the deletion after an
        /// export.
        /// </summary>
        private void pictureBoxDelete_Click(object sender, EventArgs e)
        {
            if (this.lista.Items.Count == 0) return;
            if (this.lista.FocusedItem == null) return;
            ListViewItem temp_item = this.lista.FocusedItem;

            if (MessageBox.Show("Czy na pewno chcesz usunąć dokument?","Ostrzeżenie",MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;

                SqlCeCommand command = new SqlCeCommand("DELETE FROM pozycje WHERE id_dokumentu=@id_dokument", Program.ConnectionCE);
                SqlCeCommand command2 = new SqlCeCommand("DELETE FROM dokumenty WHERE id_dokumentu=@id_dokument", Program.ConnectionCE);
                command.Parameters.AddWithValue("@id_dokument", int.Parse(temp_item.SubItems[1].Text));
                command2.Parameters.AddWithValue("@id_dokument", int.Parse(temp_item.SubItems[1].Text));
                SqlCeTransaction trans = Program.ConnectionCE.BeginTransaction();
                command.Transaction = command2.Transaction = trans;
                try
                {
                    command.ExecuteNonQuery();
                    command2.ExecuteNonQuery();
                    trans.Commit();
                    SqlCeCommand command3 = new SqlCeCommand("SELECT numer,id_dokumentu,typ,nazwa_kontrahenta,kompletacja FROM dokumenty", Program.ConnectionCE);
                    string[] kolumny = new string[5] { "numer", "id", "typ", "kontrahent", "kompletacja" };
                    int[] szerokosci = new int[5] { lista.Width - 2, 0,0,0,0 };
                    this.FillListView(command3, kolumny, szerokosci);
                    command3.Dispose();

                    this.lista.Focus();
                    if (this.lista.Items.Count > 0)
                    {
                        this.lista.Items[0].Focused = true;
                        this.lista.Items[0].Selected = true;
                    }
                    else
                    {
                        this.labelTYP.Text = this.labelViewKontrahent.Text = this.label3.Text = "";
                    }
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    MessageBox.Show(ex.Message);
                }
                trans.Dispose();
                command.Dispose();
                command2.Dispose();
        }

        /// <summary>
        /// Reloads the document by id and rewrites the counterparty and the position and value
        /// summary. For example, 3 positions worth 12.50 show as "Poz:3   Wartość:12.5", because
        /// "0.##" drops trailing zeros. label11's text changes only for completion documents, and
        /// its visibility stays as lista_SelectedIndexChanged set it.
        /// </summary>
        private void OdswiezInfoDokumentu(int id_dokumentu)
        {
            DokumentClass Dok = new DokumentClass();
            Dok.WczytajZBazy(id_dokumentu);
            try
            {
                this.labelViewKontrahent.Text = Dok.NazwaKontrahenta;
            }
            catch { }
            this.label3.Text = "Poz:" + Dok.IlePozycji.ToString() + "   Wartość:" + Dok.Wartosc.ToString("0.##");
            if (Dok.Kompletacja)
                this.label11.Text = "KOMPLETACJA " + Dok.ProcentSkompletowania().ToString() + "%";

        }

        /// <summary>
        /// Runs after the constructor. It sizes the form to the full screen, hides the cursor and
        /// the export overlay, and adds PanelT in front of the list but hidden. The FTP import
        /// button stays visible only when Program.SubWersja is "INTEGRA".
        /// </summary>
        private void Dokumenty_Load(object sender, EventArgs e)
        {
            new Zalvolia.FullScreenComponents.SetControlToFullScreen().Execute(this);
            Cursor.Current = Cursors.Default;
            Cursor.Hide();

            this.panel1.Visible = false;
            this.Controls.Add(PanelT);
            PanelT.Location = new Point(0, 234);
            PanelT.BringToFront();
            PanelT.Hide();
            if (Program.SubWersja!="INTEGRA") this.buttonGetFromFTP.Visible = false;
        }

        /// <summary>
        /// Replaces the list's columns and rows with the result of command. kolumny and szerokosci
        /// must be the same length and match the query's column count: column 0 becomes the row
        /// text and columns 1 to n-1 become subitems in order. DateTime columns are shown as
        /// yyyy-MM-dd. Returns the number of rows loaded. The caller still disposes command.
        /// </summary>
        public int FillListView(SqlCeCommand command, string[] kolumny, int[] szerokosci)
        {

            // The list is hidden and its layout suspended while rows are added. Both are restored
            // after the loop, before the reader is closed.
            this.lista.Visible = false;
            this.lista.SuspendLayout();
            this.lista.Items.Clear();
            this.lista.Columns.Clear();
            for (int i = 0; i < kolumny.Length; i++)
            {
                this.lista.Columns.Add(kolumny[i], szerokosci[i], HorizontalAlignment.Left);
            }

            SqlCeDataReader reader = command.ExecuteReader();
            int tab_length = kolumny.Length;

            while (reader.Read())
            {
                ListViewItem item = new ListViewItem();
                item.Text = reader[0].ToString();

                // With six column names this loop runs five times and reads reader columns 1 to 5.
                // Any non-date value is shown through ToString.
                for (int i = 0; i < kolumny.Length - 1; i++)
                {
                    if (reader.GetFieldType(1 + i) == typeof(System.DateTime))
                    {
                        item.SubItems.Add(reader.GetDateTime(1 + i).ToString("yyyy-MM-dd"));
                    }
                    else
                        item.SubItems.Add(reader[1 + i].ToString());
                }
                //zmiana koloru pozycji
                if (Parametry.AllowColorDocs)
                { 
                    // Coloring reads SubItems[4] and SubItems[2], so it needs at least five
                    // columns; every caller here passes five or six. A bool column shows as "True"
                    // or "False", which ToUpper turns into the "TRUE" checked here. Completion
                    // documents take Clr_Kompletacja whatever their type. Other rows match one of
                    // six type codes, and any other type keeps the default color.
                    if (item.SubItems[4].Text.ToUpper() == "TRUE")//kompletacja
                    {
                        // The Parametry colors are packed ARGB integers, turned into Color by
                        // FromArgb(int).
                        item.BackColor = Color.FromArgb(Parametry.Clr_Kompletacja);
                    }
                    else
                    {
                        if (item.SubItems[2].Text == "PZ") item.BackColor = Color.FromArgb(Parametry.Clr_PZ);
                        if (item.SubItems[2].Text == "WZ") item.BackColor = Color.FromArgb(Parametry.Clr_WZ);
                        if (item.SubItems[2].Text == "FS") item.BackColor = Color.FromArgb(Parametry.Clr_FS);
                        if (item.SubItems[2].Text == "FZ") item.BackColor = Color.FromArgb(Parametry.Clr_FZ);
                        if (item.SubItems[2].Text == "INW") item.BackColor = Color.FromArgb(Parametry.Clr_INW);
                        if (item.SubItems[2].Text == "---") item.BackColor = Color.FromArgb(Parametry.Clr_Dowolny);
                    }
                }
                this.lista.Items.Add(item);
                
            }

            this.lista.ResumeLayout();
            this.lista.Visible = true;

            reader.Close();
            reader.Dispose();

            return this.lista.Items.Count;
        }

        private void lista_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ESC - wyjscie
            if (e.KeyChar == (char)27) this.Close();

        }

        /// <summary>
        /// Fills the type, counterparty and totals labels for the focused row. The type comes
        /// straight from the hidden typ column, and "---" is displayed as Dowolny. The load runs in
        /// a try block: if the id cannot be parsed or the load throws, Dok stays a fresh
        /// DokumentClass and the labels show what it holds.
        /// </summary>
        private void lista_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lista.FocusedItem == null) { this.label11.Visible = false; return; }
            ListViewItem temp_item = this.lista.FocusedItem;
            this.labelTYP.Text = temp_item.SubItems[2].Text;
            if (temp_item.SubItems[2].Text == "---") this.labelTYP.Text = "Dowolny";

            DokumentClass Dok = new DokumentClass();
            try
            {
                Dok.WczytajZBazy(int.Parse(temp_item.SubItems[1].Text));

                // label11 is visible only for completion documents. It then shows
                // ProcentSkompletowania with a percent sign, for example "KOMPLETACJA 40%".
                this.label11.Visible = Dok.Kompletacja;
                if (Dok.Kompletacja)
                    this.label11.Text = "KOMPLETACJA " + Dok.ProcentSkompletowania().ToString() + "%";
            }
            catch { }
            try
            {
                this.labelViewKontrahent.Text = Dok.NazwaKontrahenta;
            }
            catch { }
            this.label3.Text = "Poz:" + Dok.IlePozycji.ToString() + "   Wartość:" + Dok.Wartosc.ToString("0.##");
        }
        
        /// <summary>
        /// Prints the focused document on a serial label printer. The dialog starts from the stored
        /// print settings. If the user changes the repeat count, the EAN flag or the width, the new
        /// values are saved with SaveParameters before printing. dok_skrypt 0 selects the CPCL
        /// builder and 1 the PPLZ builder; any other value prints nothing.
        /// </summary>
        private void pictureBoxPrint_Click(object sender, EventArgs e)
        {
            // Unlike the other row handlers there is no item-count check. A null FocusedItem is
            // enough to stop.
            if (this.lista.FocusedItem == null) return;
            ListViewItem temp_item = this.lista.FocusedItem;
            int idDokumentu = -1;
            idDokumentu = int.Parse(temp_item.SubItems[1].Text);

            // Form for setting print repeaty and printing options
            DokPrintDlg printDialog = new DokPrintDlg();
            printDialog.PrintRepeat = Parametry.dok_repeatQTY;
            printDialog.PrintEan = Parametry.dok_printEAN;
            printDialog.dok_szerokosc = Parametry.dok_szerokosc;            
            if (printDialog.ShowDialog() != DialogResult.OK) return;

            if (Parametry.dok_printEAN !=printDialog.PrintEan || Parametry.dok_repeatQTY != printDialog.PrintRepeat || Parametry.dok_szerokosc !=  printDialog.dok_szerokosc)
            {
                Parametry.dok_printEAN = printDialog.PrintEan;
                Parametry.dok_repeatQTY = printDialog.PrintRepeat;
                Parametry.dok_szerokosc = printDialog.dok_szerokosc;
                Parametry.SaveParameters();
            }
            printDialog.Dispose();

            // When either builder returns an empty job (missing template or no positions),
            // DrukujDokumentCOM skips it.
            if (Parametry.dok_skrypt == 0)
                // CPCL skrypt
                DrukujDokumentCOM(PrzygotujDokumentCPCL(idDokumentu));
            if (Parametry.dok_skrypt == 1)
                // PPLZ skrypt
                DrukujDokumentCOM(PrzygotujDokumentPPLZ(idDokumentu));
        }

        /// <summary>
        /// Builds a CPCL print job for one document. It reads the template for the configured width
        /// from the LabelsTemplatesCatalogName folder next to the executable, replaces the header
        /// placeholders, and inserts one TEXT line per position. It then fills the label height and
        /// footer positions from the number of positions. Returns an empty string when the template
        /// cannot be read or the document has no positions. It reloads this.Dokument with the given
        /// id.
        /// </summary>
        private string PrzygotujDokumentCPCL(int dokumentId)
        {
            // Plik z szablonem
            string plikSzablonu = string.Empty;
            // Templates exist for widths 75, 80 and 100. Any read error below is swallowed, and an
            // empty result is treated as a missing template, so an empty template file gets the
            // same message.
            if (Parametry.dok_szerokosc == 75)
                plikSzablonu = "cpcl75"; //plik drukitketa75
            if (Parametry.dok_szerokosc == 80)
                plikSzablonu = "cpcl80";
            if (Parametry.dok_szerokosc == 100)
                plikSzablonu = "cpcl100"; //plik drukitketa100 
           
            // Odczyt z aktywnego folderu
            string appFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            appFolder = System.IO.Path.Combine(appFolder, Parametry.LabelsTemplatesCatalogName);
            string tresc = string.Empty;
            System.IO.StreamReader file = null;
            try
            {
                // The template is decoded as ASCII, so any byte above 127 becomes '?'.
                file = new System.IO.StreamReader(appFolder + @"\" + plikSzablonu, Encoding.ASCII);
                tresc = file.ReadToEnd();
                file.Close(); file.Dispose();
                }
            catch
            {
            }

            if (tresc.Equals(string.Empty))
            {
                MessageBox.Show("Nie odnaleziono szablonu wydruku dokumentu.");
                return string.Empty;
            }

            // Pobieranie danych do wydruku
            this.Dokument.WczytajZBazy(dokumentId);

            string nazwaKontrahenta = this.Dokument.NazwaKontrahenta;
            string typDokumentu = this.Dokument.TypDokumentu;
            string numerDokumentu = this.Dokument.NrDokumentu;
            string dataDokumentu = this.Dokument.DataUtworzenia.ToString("yyyy-MM-dd HH:mm");
            decimal suma = this.Dokument.Wartosc;

            // Czesc stala skryptu
            tresc = tresc.Replace("<dokument_typNR>", "Dokument:" + typDokumentu + " Nr:" + numerDokumentu);
            // Each header placeholder is replaced wherever it occurs in the template. '|' in the
            // counterparty name becomes a space. The total gets two decimals, for example 12.5
            // becomes 12.50, with the current culture's separator. <EANCODE> becomes the caption
            // "Kod EAN" when EANs are printed and is removed otherwise.
            tresc = tresc.Replace("<dokument_kontrahent>", nazwaKontrahenta.Replace("|", " "));
            tresc = tresc.Replace("<dokument_data>", dataDokumentu);
            tresc = tresc.Replace("<calkowita_wartosc>", string.Format("{0:0.00}", suma));

            if (Parametry.dok_printEAN)
                tresc = tresc.Replace("<EANCODE>", "Kod EAN");
            else
                tresc = tresc.Replace("<EANCODE>", "");

            // Czesc wygenerowana
            string skryptKolejnePozycje = string.Empty;
            // licznik counts the positions already written. ilePozycji is set to licznik + 1 at
            // the start of each row, so after the loop both are equal, and both stay 0 when the
            // query returns no rows.
            int licznik = 0;
            int wierszPola = 0;
            int ilePozycji = 0;

            SqlCeCommand komenda = new SqlCeCommand("", Program.ConnectionCE);

            komenda.CommandText = "SELECT barcode,nazwa,cena,ilosc from pozycje WHERE id_dokumentu=@id_dokument";
            komenda.Parameters.AddWithValue("@id_dokument", dokumentId);
            SqlCeDataReader reader = komenda.ExecuteReader();

            Common m = new Common();
            while (reader.Read())
            {
                // Each position sits 25 units below the previous one, starting at 190: positions
                // 1, 2 and 3 get y 190, 215 and 240.
                ilePozycji = licznik + 1;
                if (reader == null)
                {
                    reader.Close();
                    komenda.Dispose();
                    return string.Empty;
                }

                // Przygotowywanie pozycji
                wierszPola = 190 + (licznik * 25);

                string nazwa;
                // Names are passed through FormatujPole with 16 for widths 75 and 80 and 30
                // otherwise, then through UsunPolskieLitery. Quantity and price use 8, the EAN 13
                // and the running number 4.
                if (Parametry.dok_szerokosc == 75 || Parametry.dok_szerokosc == 80)
                    nazwa = m.UsunPolskieLitery(m.FormatujPole(reader[1].ToString(), 16));
                else
                    nazwa = m.UsunPolskieLitery(m.FormatujPole(reader[1].ToString(), 30));

                string ilosc = m.FormatujPole(reader[3].ToString(), 8);                
                string cena = m.FormatujPole(string.Format("{0:0.00}", reader[2]), 8);
                string ean = m.FormatujPole(reader[0].ToString(), 13);
                string nr = m.FormatujPole(ilePozycji.ToString(), 4);

                // Each position becomes one CPCL TEXT command "T font size x y text": font 7, size
                // 0, x 24 for width 75 and 30 for the others, and y from wierszPola. The text is
                // the number, the name, a space, the quantity and the price, plus the EAN when
                // dok_printEAN is set. Each command ends with CR LF.
                if (Parametry.dok_printEAN)
                {
                    if (Parametry.dok_szerokosc == 75)
                        skryptKolejnePozycje += "T 7 0 24 " + wierszPola + " " + nr + nazwa + " ";
                    else
                        skryptKolejnePozycje += "T 7 0 30 " + wierszPola + " " + nr + nazwa + " ";
                    skryptKolejnePozycje += ilosc;
                    skryptKolejnePozycje += cena;
                    skryptKolejnePozycje += ean + "\r\n";
                }
                else
                {
                    if (Parametry.dok_szerokosc == 75)
                        skryptKolejnePozycje += "T 7 0 24 " + wierszPola + " " + nr + nazwa + " ";
                    else
                        skryptKolejnePozycje += "T 7 0 30 " + wierszPola + " " + nr + nazwa + " ";
                    skryptKolejnePozycje += ilosc;
                    skryptKolejnePozycje += cena;
                    skryptKolejnePozycje += "\r\n";
                }
                licznik++;
            }

            reader.Close(); reader.Dispose();
            komenda.Dispose();

            // A document without positions gives an empty job, so nothing is printed.
            if (ilePozycji == 0)
                return string.Empty;

            // Etykieta

            tresc = tresc.Replace("<kolejne_odczyty>", skryptKolejnePozycje);

            // The label height grows by 30 per position from a base of 450, so three positions
            // give 540.
            int dlugoscEtykiety = 450 + (licznik * 30);
            tresc = tresc.Replace("<calkowita_wysokosc>", dlugoscEtykiety.ToString());

            // <ile_pozycji> goes through FormatujPole with 14 for widths 75 and 80 and 28
            // otherwise.
            if (Parametry.dok_szerokosc == 75 || Parametry.dok_szerokosc == 80)
                tresc = tresc.Replace("<ile_pozycji>", m.FormatujPole(ilePozycji.ToString(), 14));
            else
                tresc = tresc.Replace("<ile_pozycji>", m.FormatujPole(ilePozycji.ToString(), 28));

            // Od konca, ostatnia linia w wydruku
            licznik++;
            // licznik has been advanced one past the last position, so the end-of-list line sits
            // one row below it, minus 5. With three positions licznik becomes 4 and <YEndOfList>
            // is 190 + 100 - 5 = 285.
            wierszPola = 190 + (licznik * 25);
            wierszPola -=5;
            tresc = tresc.Replace("<YEndOfList>", wierszPola.ToString());
 
            // Komentarz: podpis weryfikujacego, dziedzine odbioru
            wierszPola +=10;
            // The four footer lines follow at +10 and then every 30 units: 295, 325, 355 and 385
            // in the same example.
            tresc = tresc.Replace("<Ykomentarz01>", wierszPola.ToString());
            wierszPola +=30;
            tresc = tresc.Replace("<Ykomentarz02>", wierszPola.ToString());
            wierszPola +=30;
            tresc = tresc.Replace("<Ykomentarz03>", wierszPola.ToString());
            wierszPola += 30;
            tresc = tresc.Replace("<Ykomentarz04>", wierszPola.ToString());             

            return tresc;
        }

        /// <summary>
        /// Builds a ZPL-style job from the pplz75, pplz80 or pplz100 template. It uses the same
        /// header placeholders, row spacing, height formula and footer positions as
        /// PrzygotujDokumentCPCL. Only the per-position command and the optional font switch
        /// differ. It also reloads this.Dokument.
        /// </summary>
        private string PrzygotujDokumentPPLZ(int dokumentId)
        {
            // Plik z szablonem
            string plikSzablonu = string.Empty;
            if (Parametry.dok_szerokosc == 75)
                plikSzablonu = "pplz75"; //plik drukitketa75
            if (Parametry.dok_szerokosc == 80)
                plikSzablonu = "pplz80";
            if (Parametry.dok_szerokosc == 100)
                plikSzablonu = "pplz100"; //plik drukitketa100 
           
            // Odczyt z aktywnego folderu
            string appFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            appFolder = System.IO.Path.Combine(appFolder, Parametry.LabelsTemplatesCatalogName);
            // A missing file or an unsupported width gives the same message as the CPCL template.
            string tresc = string.Empty;
            try
            {
                System.IO.StreamReader file = new System.IO.StreamReader(appFolder + @"\" + plikSzablonu,Encoding.ASCII);
                tresc = file.ReadToEnd();
                file.Close(); file.Dispose();
            }
            catch
            {
            }

            if (tresc.Equals(string.Empty))
            {
                MessageBox.Show("Nie odnaleziono szablonu wydruku dokumentu.");
                return string.Empty;
            }

            // Pobieranie danych do wydruku
            this.Dokument.WczytajZBazy(dokumentId);

            string nazwaKontrahenta = this.Dokument.NazwaKontrahenta;
            string typDokumentu = this.Dokument.TypDokumentu;
            string numerDokumentu = this.Dokument.NrDokumentu;
            string dataDokumentu = this.Dokument.DataUtworzenia.ToString("yyyy-MM-dd HH:mm");
            decimal suma = this.Dokument.Wartosc;

            // Czesc stala skryptu
            tresc = tresc.Replace("<dokument_typNR>", "Dokument:" + typDokumentu + " Nr:" + numerDokumentu);
            tresc = tresc.Replace("<dokument_kontrahent>", nazwaKontrahenta.Replace("|", " "));
            tresc = tresc.Replace("<dokument_data>", dataDokumentu);
            tresc = tresc.Replace("<calkowita_wartosc>", string.Format("{0:0.00}", suma));
            if (Parametry.dok_printEAN)
                tresc = tresc.Replace("<EANCODE>", "Kod EAN");
            else
                tresc = tresc.Replace("<EANCODE>", "");

            // Czesc wygenerowana
            string skryptKolejnePozycje = string.Empty;
            int licznik = 0;
            int wierszPola = 0;
            int ilePozycji = 0;

            SqlCeCommand komenda = new SqlCeCommand("", Program.ConnectionCE);
            komenda.CommandText = "SELECT barcode,nazwa,cena,ilosc from pozycje WHERE id_dokumentu=@id_dokument";
            komenda.Parameters.AddWithValue("@id_dokument", dokumentId);
            SqlCeDataReader reader = komenda.ExecuteReader();

            Common m = new Common();
            while (reader.Read())
            {
                ilePozycji = licznik + 1;
                if (reader == null)
                {
                    reader.Close();
                    komenda.Dispose();
                    return string.Empty;
                }

                // Przygotowywanie pozycji
                wierszPola = 190 + (licznik * 25);

                string nazwa;
                if (Parametry.dok_szerokosc == 75 || Parametry.dok_szerokosc == 80)
                    nazwa = m.UsunPolskieLitery(m.FormatujPole(reader[1].ToString(), 16));
                else
                    nazwa = m.UsunPolskieLitery(m.FormatujPole(reader[1].ToString(), 30));

                string ilosc = m.FormatujPole(reader[3].ToString(), 8);
                string cena = m.FormatujPole(string.Format("{0:0.00}", reader[2]), 8);
                string ean = m.FormatujPole(reader[0].ToString(), 13);
                string nr = m.FormatujPole(ilePozycji.ToString(), 4);

                if (Parametry.dok_printEAN)
                {
                    // Each position is one ZPL field: ^FO20,y sets the origin at x 20, ^AD selects
                    // font D, ^FD starts the data and ^FS ends the field. The field text and the
                    // EAN rule match the CPCL builder.
                    skryptKolejnePozycje += "^FO20," + wierszPola + "^AD^FD " + nr + nazwa + " ";
                    skryptKolejnePozycje += ilosc;
                    skryptKolejnePozycje += cena;
                    skryptKolejnePozycje += ean + "^FS\r\n";
                }
                else
                {
                    skryptKolejnePozycje += "^FO20," + wierszPola + "^AD^FD " + nr + nazwa + " ";
                    skryptKolejnePozycje += ilosc;
                    skryptKolejnePozycje += cena;
                    skryptKolejnePozycje += "^FS\r\n";
                }

                licznik++;
            }

            reader.Close(); reader.Dispose();
            komenda.Dispose();

            if (ilePozycji == 0)
                return string.Empty;

            // Etykieta

            tresc = tresc.Replace("<kolejne_odczyty>", skryptKolejnePozycje);

            int dlugoscEtykiety = 450 + (licznik * 30);
            tresc = tresc.Replace("<calkowita_wysokosc>", dlugoscEtykiety.ToString());

            if (Parametry.dok_szerokosc == 75 || Parametry.dok_szerokosc == 80)
                tresc = tresc.Replace("<ile_pozycji>", m.FormatujPole(ilePozycji.ToString(), 14));
            else
                tresc = tresc.Replace("<ile_pozycji>", m.FormatujPole(ilePozycji.ToString(), 28));

            // Od konca, ostatnia linia w wydruku
            licznik++;
            wierszPola = 190 + (licznik * 25);
            wierszPola -=5;
            tresc = tresc.Replace("<YEndOfList>", wierszPola.ToString());
 
            // Komentarz: podpis weryfikujacego, dziedzine odbioru
            wierszPola +=10;
            tresc = tresc.Replace("<Ykomentarz01>", wierszPola.ToString());
            wierszPola +=30;
            tresc = tresc.Replace("<Ykomentarz02>", wierszPola.ToString());
            wierszPola +=30;
            tresc = tresc.Replace("<Ykomentarz03>", wierszPola.ToString());
            wierszPola += 30;
            tresc = tresc.Replace("<Ykomentarz04>", wierszPola.ToString());

            // Parametry drukowania
            if (Parametry.dok_printEAN)
            {
                // With EAN printing on widths 75 and 80, every ^AD in the finished job becomes
                // ^AB, including any in the template text, which switches those fields to font B.
                if (Parametry.dok_szerokosc == 75 || Parametry.dok_szerokosc == 80)
                    tresc = tresc.Replace("^AD", "^AB");
            }                

            return tresc;
        }

        /// <summary>
        /// Writes a print job to the printer's serial port dok_repeatQTY times. An empty job
        /// returns silently, because the builders already reported why. A null or empty port name
        /// shows the same prompt. The port is opened at the configured baud rate with a 4096-byte
        /// write buffer and a 10 s write timeout. Any open or write error is shown, and the port is
        /// closed if it was opened.
        /// </summary>
        private void DrukujDokumentCOM(string tresc)
        {
            if (tresc == "") return;
            if (Parametry.konf_drukarka_port == null)
            {
                MessageBox.Show("Wybierz port drukarki");
                return;
            }
            if (Parametry.konf_drukarka_port == "")
            {
                MessageBox.Show("Wybierz port drukarki");
                return;
            }

            SerialPort port = null;
            try
            {
                port = new SerialPort(Parametry.konf_drukarka_port);
            }
            catch (Exception b)
            {
                MessageBox.Show("Błąd przy próbie utworzenia portu.\n" + b.Message);
                return;
            }
            port.BaudRate = Parametry.konf_drukarka_baudrate;

            try
            {
                port.WriteBufferSize = 4096;
                port.WriteTimeout = 10000;
                if (port.IsOpen == false)
                    port.Open();

                // A repeat count of 0 or less writes nothing. A count of 2 sends the whole job
                // twice, one copy after the other.
                for (int i = 0; i < Parametry.dok_repeatQTY; i++)
                    port.Write(tresc);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }

            if (port != null && port.IsOpen == true)
                port.Close();    
        }

        private void pictureBoxExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared GotFocus handler for all eight buttons. The focused button turns bold on white,
        /// which marks it for keypad use. buttonLostFocus restores the regular font and WhiteSmoke.
        /// </summary>
        private void buttonGotFocus(object sender, EventArgs e)
        {
            Button item = (Button)sender;
            item.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            item.BackColor = Color.White;
        }

        private void buttonLostFocus(object sender, EventArgs e)
        {
            Button item = (Button)sender;
            item.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            item.BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Downloads a completion file from FTP into dokompletacji.txt and imports it. It then
        /// reloads the list and reports how many documents and positions were stored.
        /// FormatKompletIn must be set. With FTPSNameMethod 0 the remote name is
        /// FTPSourceFileName3, which must not be empty. Any other method passes an empty name, so
        /// GetFileFromFTP lets the user pick a file from the listing.
        /// </summary>
        private void buttonGetFromFTP_Click(object sender, EventArgs e)
        {
            GC.Collect();
            if (Pending) return;
            Pending = true;
            if (Parametry.FormatKompletIn == "")
            {
                MessageBox.Show("Nie zdefiniowano formatu dla funkcji importu dokumentów do kompletacji.\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                Pending = false;
                return;
            }

            bool res = false;
            //sprawdzanie czy nazwa pliku zdefiniowana
            string converted_filename = "";
            if (Parametry.FTPSNameMethod == 0)//konkretna nazwa
            {
                if (Parametry.FTPSourceFileName3 == "")
                {
                    MessageBox.Show("Nie określono nazwy pliku źródłowego przy transmisji FTP.");
                    Pending = false;
                    return;
                }
                converted_filename = Parametry.FTPSourceFileName3;
            }
            
            // The download overwrites dokompletacji.txt, and the import below reads that same
            // path.
            res = this.GetFileFromFTP(converted_filename, Program.ApplicationPath + "\\dokompletacji.txt");
            
            Cursor.Current = Cursors.Default;

            Application.DoEvents();
            
            Cursor.Hide();

            // A failed download hides PanelT and clears the guard before the message, so the
            // button can be pressed again.
            if (res == false)
            {
                PanelT.Hide();
                Pending = false;
                MessageBox.Show("Błąd przy próbie pobrania danych", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            
            StrWynikWczDok statusDokImport;

            statusDokImport = this.WczytajDokumentyKompletacja(Program.ApplicationPath + "\\dokompletacji.txt");
            PanelT.Hide();
            Pending = false;
            
            
            this.OdswiezListe();
            // The message shows the counts actually stored (IleDokumentowWczytane,
            // IlePozycjiWczytane), not the counts seen in the file.
            MessageBox.Show("Dokumenty: " + statusDokImport.IleDokumentowWczytane.ToString() + "    Pozycje: " + statusDokImport.IlePozycjiWczytane.ToString(), "Komunikat");
        }

        /// <summary>
        /// Shared KeyPress handler for all eight buttons. A character key on a focused button runs
        /// that button's action, so the keypad's action key works like a click. e.Handled stops
        /// further processing of the key. The handlers receive a null sender and null args, and
        /// none of them reads either.
        /// </summary>
        private void buttonSkanuj_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.buttonDelete.Focused)
            {
                e.Handled = true;
                this.pictureBoxDelete_Click(null, null);
            }
            else if (this.buttonDrukuj.Focused)
            {
                e.Handled = true;
                this.pictureBoxPrint_Click(null, null);
            }
            else if (this.buttonESC.Focused)
            {
                e.Handled = true;
                this.pictureBoxExit_Click(null, null);
            }
            else if (this.buttonGetFromFTP.Focused)
            {
                e.Handled = true;
                this.buttonGetFromFTP_Click(null, null);
            }
            else if (this.buttonWyslijPC.Focused)
            {
                e.Handled = true;
                this.pictureBoxDoPC_Click(null, null);
            }
            else if (this.buttonWyslijFTP.Focused)
            {
                e.Handled = true;
                this.pictureBoxFTP_Click(null, null);
            }
            else if (this.buttonPodglad.Focused)
            {
                e.Handled = true;
                this.pictureBoxEdytuj_Click(null, null);
            }
            else if (this.buttonSkanuj.Focused)
            {
                e.Handled = true;
                this.pictureBoxSkanuj_Click(null, null);
            }
        }

        #region FUNKCJE FTP i KOMUNIKACJI

        /// <summary>
        /// Downloads one file from the configured FTP server into nazwa_local and returns whether
        /// it arrived. It resolves FTPHost, opens the connection, logs in, changes to FTPSourceDir
        /// if that is set, lists the directory and picks the file. It then retrieves the file into
        /// the local stream and, if configured, deletes it on the server. Progress text goes to
        /// PanelT; errors are shown in message boxes and the method returns false.
        /// </summary>
        private bool GetFileFromFTP( string nazwa_remote, string nazwa_local)
        {
            // The panel starts with only the status line visible. The progress bar and the
            // percentage stay hidden during the download.
            this.PanelT.progressBar1.Visible = false;
            this.PanelT.label_import.Visible = false;
            this.PanelT.label_transmisja.Text = "Rozpoczynam transmisję FTP...";
            this.PanelT.label_transmisja.Visible = true;
            this.PanelT.Show();
            this.PanelT.progressBar1.Value = 0;
            this.PanelT.Refresh();

            RemObjects.InternetPack.Ftp.FtpClient c;
            bool res = false;
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            c = null;
            IPHostEntry ipEnt;

            ipEnt = null;
            try
            {
                // A DNS failure ends the method at once with the exception's message. The host is
                // resolved once, and only AddressList[0] is used even when several addresses come
                // back.
                ipEnt = Dns.GetHostEntry(Parametry.FTPHost);
            }
            catch (Exception er)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                PanelT.Hide();

                MessageBox.Show(er.Message);
                return false;
            }

            long filesize = 0;
            try
            {
                //tworzenie obiektu c
                c = new RemObjects.InternetPack.Ftp.FtpClient();
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                c.HostAddress = ipEnt.AddressList[0];
                c.HostName = ipEnt.AddressList[0].ToString();

                c.Port = Parametry.FTPPort;
                c.Account = Parametry.FTPUser;
                // FTPUser is set as both the account and the user name.
                c.UserName = Parametry.FTPUser;
                c.Password = Parametry.FTPPassword;

                this.PanelT.label_transmisja.Text = "Łączenie z serwerem FTP...";
                this.PanelT.label_transmisja.Refresh();
                c.Passive = Parametry.FTPPasive;

                // If Open fails, the method returns false at once with its own message. PanelT
                // stays visible until the caller hides it.
                try
                {
                    c.Open();
                }
                catch
                {
                    this.PanelT.label_transmisja.Text = "Nie można połączyć się z serwerem FTP.";
                    this.PanelT.label_transmisja.Refresh();
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    MessageBox.Show("Połączenie nie powiodło się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                try
                {
                    this.PanelT.label_transmisja.Text = "Logowanie do serwera FTP...";
                    this.PanelT.label_transmisja.Refresh();

                    // Login runs with a timeout of 10 and the transfer below with 30, in the units
                    // of the FtpClient connection. Any login error is rethrown as FtpException so
                    // the outer catch reports it.
                    c.CurrentConnection.TimeoutEnabled = true;
                    c.CurrentConnection.Timeout = 10;

                    c.Login();
                }
                catch (Exception er) { throw new RemObjects.InternetPack.Ftp.FtpException(er.Message); }

                System.IO.StreamWriter sw;
                // The local file is created or truncated (append is false) before any transfer,
                // and the FtpClient writes into its base stream. A failure to create it is not an
                // FtpException, so it leaves this method as an exception.
                sw = new System.IO.StreamWriter(nazwa_local, false);
                System.IO.Stream ms;

                ms = sw.BaseStream;
                try
                {
                    c.CurrentConnection.TimeoutEnabled = true;
                    c.CurrentConnection.Timeout = 30;

                    if (Parametry.FTPSourceDir != "") c.ChangeDirectory(Parametry.FTPSourceDir);
                    // List fills CurrentDirectoryContents, which both the picker and the size
                    // lookup read.
                    c.List();

                    // An empty remote name opens WyborText listing every non-directory entry. The
                    // selected text becomes the name; cancelling leaves it empty.
                    if (nazwa_remote == "")
                    {
                        WyborText okno = new WyborText("");
                        okno.listBox1.DisplayMember = "Size";
                        okno.listBox1.ValueMember = "FileName";
                        foreach (RemObjects.InternetPack.Ftp.FtpListingItem item in (System.Collections.ArrayList)c.CurrentDirectoryContents)
                        {
                            if (!item.Directory)
                            {
                                okno.listBox1.Items.Add(item.FileName);
                            }
                        }
                        if (okno.ShowDialog() == DialogResult.OK)
                        {
                            nazwa_remote = okno.listBox1.Text;
                        }
                        this.Refresh();
                        Application.DoEvents();
                    }

                    // The size passed to Retrieve is taken from the listing. If the name is not in
                    // the listing, the size stays 0.
                    foreach (RemObjects.InternetPack.Ftp.FtpListingItem item in (System.Collections.ArrayList)c.CurrentDirectoryContents)
                    {
                        if (item.FileName == nazwa_remote)
                        {
                            filesize = item.Size;
                            break;
                        }
                    }

                    // A name that is still empty here, after a cancelled picker, throws. The catch
                    // closes the stream and rethrows an FtpException, so the result is false.
                    if (nazwa_remote != "")
                    {
                        this.PanelT.label_transmisja.Text = "Transmisja pliku...";
                        this.PanelT.label_transmisja.Refresh();
                        c.Retrieve(nazwa_remote, filesize, ms);

                        // A failed delete on the server only shows a message. The download still
                        // counts as successful.
                        if (Parametry.DeleteFileOnFtp)
                        {
                            this.PanelT.label_transmisja.Text = "Usuwam plik z serwera...";
                            this.PanelT.label_transmisja.Refresh();
                            try
                            {
                                c.Delete(nazwa_remote);
                            }
                            catch (Exception er)
                            {
                                MessageBox.Show("Nie można usunąc pliku z serwera FTP.\n" + er.Message);
                            }
                        }
                        res = true;
                    }
                    else throw new Exception();

                }
                catch (Exception er)
                {
                    try { ms.Close(); }
                    catch { }
                    throw new RemObjects.InternetPack.Ftp.FtpException(er.Message);
                }

                // The local file is closed before Quit and Close end the session. If Quit throws,
                // the whole download is reported as an error and res becomes false.
                ms.Close();
                try { c.Quit(); }
                catch (Exception er) { res = false; try { ms.Close(); }catch { } throw new RemObjects.InternetPack.Ftp.FtpException(er.Message);  }

                c.Close();


                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                this.PanelT.label_transmisja.Text = "Zakończono transmisję"; this.PanelT.label_transmisja.Refresh();
            }
            catch (RemObjects.InternetPack.Ftp.FtpException ex)
            {
                // Only FtpException is caught here, and the inner blocks rethrow their errors in
                // that form.
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                PanelT.Hide();

                MessageBox.Show("Połączenie nie powiodło się.\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                res = false;
                c.Dispose();
            }
            if (c.Connected) { c.Quit(); }
            c.Dispose();
            this.PanelT.Hide();
            return res;
        }

        /// <summary>
        /// Imports a delimited text file of completion documents into the local database in two
        /// passes and returns the counts in a StrWynikWczDok. The first pass collects the distinct
        /// document numbers, inserts one dokumenty row for each new number with counterparty data
        /// from its first line, and counts the lines that carry a number. The second pass reads the
        /// file again and adds each line as a position through DodajPozycjeKompletacja. result
        /// becomes true only when the second pass finishes.
        /// </summary>
        private StrWynikWczDok WczytajDokumentyKompletacja(string nazwa_pliku)
        {
            StrWynikWczDok wynik;
            wynik = new StrWynikWczDok();
            wynik.IleDokumentow = 0;
            wynik.IlePozycji = 0;
            wynik.result = false;
            wynik.IleDokumentowWczytane = 0;
            wynik.IlePozycjiWczytane = 0;

            // FormatKompletIn maps letters to columns: the position of a letter in the string is
            // its column index in each line. For example, with "dbnI" column 0 is the document
            // number, 1 the barcode, 2 the name and 3 the quantity. A format without 'd' returns
            // at once with result false and zero counts.
            int idx_nrdok = Parametry.FormatKompletIn.IndexOf('d');
            if (idx_nrdok == -1) return wynik;
            int idx_barcode = Parametry.FormatKompletIn.IndexOf('b');
            int idx_symbol = Parametry.FormatKompletIn.IndexOf('s');//symbol 
            int idx_nazwa = Parametry.FormatKompletIn.IndexOf('n');
            int idx_cena = Parametry.FormatKompletIn.IndexOf('c');
            int idx_cena100 = Parametry.FormatKompletIn.IndexOf('g');
            int idx_kodmag = Parametry.FormatKompletIn.IndexOf('m');
            int idx_il = Parametry.FormatKompletIn.IndexOf('I');
            int idx_pole01 = Parametry.FormatKompletIn.IndexOf('1');
            int idx_pole02 = Parametry.FormatKompletIn.IndexOf('2');
            int idx_opis = Parametry.FormatKompletIn.IndexOf('o');
            int idx_lpoz = Parametry.FormatKompletIn.IndexOf('l');
            int idx_kontrahent = Parametry.FormatKompletIn.IndexOf('q');
            int idx_nip = Parametry.FormatKompletIn.IndexOf('x');
            int idx_adres = Parametry.FormatKompletIn.IndexOf('y');
            int idx_idkontrahenta = Parametry.FormatKompletIn.IndexOf('z');
            int idx_stawkaVat = Parametry.FormatKompletIn.IndexOf('g');
            // If the format holds both 'c' and 'g', the plain price 'c' wins and the hundredths
            // column is ignored.
            if (idx_cena != -1) idx_cena100 = -1;
            // Only the first character of SeparatorKompletIn is used for splitting. The text [TAB]
            // stands for a tab.
            string separator = Parametry.SeparatorKompletIn;
            if (separator == "[TAB]") separator = "\t";

            // PanelT is reset and shown with a status line. The bar and the percentage label are
            // then made visible for the import.
            PanelT.progressBar1.Visible = false;
            PanelT.label_import.Visible = false;
            PanelT.label_transmisja.Text = "Wczytywanie dokumentów...";
            PanelT.label_transmisja.Visible=true;
            PanelT.Show();
            PanelT.progressBar1.Value = 0;
            PanelT.Refresh();
            string linia = "";
            int cout_pasowanie = 0;
            
            PanelT.progressBar1.Minimum = 0;

            PanelT.progressBar1.Visible = PanelT.label_import.Visible = true;

            System.IO.StreamReader file= null;
            try
            { 
                // The file is opened with code page 1250. If that constructor throws, code page
                // 1252 is tried. If neither works, the import stops with an error message and
                // result false.
                file = new System.IO.StreamReader(nazwa_pliku, System.Text.Encoding.GetEncoding(1250));
            }
            catch { }

            //Próba odczytu w innym kodowaniu
            if (file == null)
            {
                try
                {
                    file = new System.IO.StreamReader(nazwa_pliku, System.Text.Encoding.GetEncoding(1252));
                }
                catch { }
            }

            if (file == null)
            {
                MessageBox.Show("Błąd odczytu pliku z danymi!");
                return wynik;
            }
            
            List<string> l_nrdok = new List<string>();
            string[] kol;
            string nrdok;

            while ((linia = file.ReadLine()) != null)
            {
                // A line whose document-number column is missing or empty is skipped, in both
                // passes.
                kol = linia.Split(separator[0]);
                nrdok = "";
                try
                {
                    nrdok = kol[idx_nrdok];
                }
                catch { }
                if (nrdok != "")
                {
                    // Numbers are compared only with others in this file, not with documents
                    // already in the database, so each new number in the file adds a dokumenty
                    // row.
                    if (l_nrdok.IndexOf(nrdok) == -1)
                    {                        
                        //ta operacja gdy nowy dokument w pliku...
                        l_nrdok.Add(nrdok);
                        DokumentClass dok;
                        dok = new DokumentClass();
                        dok.NrDokumentu = nrdok;
                        dok.Kompletacja = true;
                        dok.TypDokumentu = "";
                        SqlCeCommand comm;
                        // nr_auto is one more than the current maximum. If the scalar cannot be
                        // parsed, for example on an empty table, NrAuto keeps its initial value
                        // before the increment.
                        comm = new SqlCeCommand("SELECT MAX(nr_auto) FROM dokumenty", Program.ConnectionCE);
                        try
                        {
                            dok.NrAuto = int.Parse(comm.ExecuteScalar().ToString());
                        }
                        catch { }
                        comm.Dispose();
                        dok.NrAuto = dok.NrAuto + 1;

                        //wczytanie informacji o kontrahencie
                        if (idx_kontrahent != -1 && idx_kontrahent <= kol.Length)
                        {
                            // Counterparty fields come from the first line of each document only.
                            // An index past the end of the line is caught, and the field is left
                            // unset.
                            try
                            {
                                dok.NazwaKontrahenta = kol[idx_kontrahent];
                            }
                            catch { }
                        }
                        if (idx_idkontrahenta != -1 && idx_idkontrahenta <= kol.Length)
                        {
                            try
                            {
                                dok.IdKontrahenta = kol[idx_idkontrahenta];
                            }
                            catch { }
                        }
                        if (idx_adres != -1 && idx_adres <= kol.Length)
                        {
                            try
                            {
                                dok.AdresKontrahenta  =kol[idx_adres];
                            }
                            catch { }
                        }
                        if (idx_nip != -1 && idx_nip <= kol.Length)
                        {
                            try
                            {
                                dok.NipKontrahenta = kol[idx_nip];
                            }
                            catch { }
                        }

                        SqlCeCommand c1;
                        // The header is inserted with GETDATE(), kompletacja 1 and the empty type
                        // set above.
                        c1 = new SqlCeCommand("INSERT INTO dokumenty(numer,typ,data,nazwa_kontrahenta,id_kontrahenta,kompletacja,nr_auto,adres_kontrahenta,nip_kontrahenta) VALUES (@numer,@typ,GETDATE(),@nazwa_kontrahenta,@id_kontrahenta,1,@nr_auto,@adres_kontrahenta,@nip_kontrahenta)", Program.ConnectionCE);
                        c1.Parameters.AddWithValue("@numer", dok.NrDokumentu);
                        c1.Parameters.AddWithValue("@typ", dok.TypDokumentu);
                        c1.Parameters.AddWithValue("@nazwa_kontrahenta", dok.NazwaKontrahenta);
                        c1.Parameters.AddWithValue("@id_kontrahenta", dok.IdKontrahenta);
                        c1.Parameters.AddWithValue("@nr_auto", dok.NrAuto);
                        c1.Parameters.AddWithValue("@adres_kontrahenta", dok.AdresKontrahenta);
                        c1.Parameters.AddWithValue("@nip_kontrahenta", dok.NipKontrahenta);
                        try
                        {
                            c1.ExecuteNonQuery();
                            c1.Dispose();
                            wynik.IleDokumentowWczytane = wynik.IleDokumentowWczytane + 1;
                        }
                        catch 
                        {
                            // A failed insert closes the file and returns with result false.
                            // Documents inserted before it stay in the database.
                            c1.Dispose();
                            file.Close(); return wynik;
                        }
                    }
                    // IlePozycji counts every line with a document number, whether the number is
                    // new or not. It becomes the progress bar's maximum.
                    wynik.IlePozycji = wynik.IlePozycji + 1;
                }
            }

            PanelT.progressBar1.Maximum = wynik.IlePozycji;

            if (l_nrdok.Count==0)
            {
                file.Close();
                return wynik;
            }
            wynik.IleDokumentow = l_nrdok.Count;
            // The second pass starts again from the beginning of the file, through the same
            // reader.
            file.BaseStream.Position = 0;

            PozycjaClass poz = new PozycjaClass();
            DokumentClass dok2 = new DokumentClass();

            while ((linia = file.ReadLine()) != null)
            {
                if (linia != "")
                {
                    kol = linia.Split(separator[0]);
                    if (kol != null)
                    {
                        if (kol.Length > 0)
                        {
                            string nr_dok = "";
                            try
                            {
                                nr_dok = kol[idx_nrdok];
                            }
                            catch { }
                            if (nr_dok != "")
                            {
                                // Only lines with a document number are counted, as IlePozycji is.
                                cout_pasowanie++;
                                // dok2 is reloaded by number only when the number changes, so
                                // consecutive lines of one document share one load. dok2 supplies
                                // the IdDokumentu of each position.
                                if (dok2.NrDokumentu != nr_dok)
                                {
                                    dok2.WczytajZBazy(nr_dok);
                                }
                                poz = new PozycjaClass();

                                if (idx_barcode != -1 && idx_barcode <= kol.Length)
                                {
                                    try
                                    {
                                        poz.Barcode = kol[idx_barcode];
                                    }
                                    catch { }
                                }
                                if (idx_nazwa != -1 && idx_nazwa <= kol.Length)
                                {
                                    try
                                    {
                                        poz.Nazwa = kol[idx_nazwa];
                                    }
                                    catch { }
                                }                                
                                if (idx_symbol != -1 && idx_symbol <= kol.Length)
                                {
                                    try
                                    {
                                        poz.Symbol = kol[idx_symbol];
                                    }
                                    catch { }
                                }
                                if (idx_opis != -1 && idx_opis <= kol.Length)
                                {
                                    try
                                    {
                                        poz.Opis = kol[idx_opis];
                                    }
                                    catch { }
                                }
                                // Lp is parsed as an integer. An unparsable value or a missing
                                // column leaves it unset.
                                if (idx_lpoz != -1)
                                {
                                    try { poz.Lp = int.Parse(kol[idx_lpoz]); }
                                    catch { }
                                }
                                // Prices and quantities are tried twice: first with commas turned
                                // into dots, then with dots turned into commas. The first form
                                // that parses under the current culture is kept, so "12,50" and
                                // "12.50" are both tried both ways.
                                if (idx_cena != -1 && idx_cena <= kol.Length)
                                {
                                    try
                                    {
                                        poz.Cena = decimal.Parse(kol[idx_cena].Replace(",", "."));
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            poz.Cena = decimal.Parse(kol[idx_cena].Replace(".", ","));
                                        }
                                        catch { }
                                    }
                                }
                                if (idx_cena100 != -1 && idx_cena100 <= kol.Length)
                                {
                                    try
                                    {
                                        // A 'g' column holds the price in hundredths. For example,
                                        // "1250" becomes 12.50.
                                        poz.Cena = decimal.Parse(kol[idx_cena100].Replace(",", "."));
                                        poz.Cena = poz.Cena / 100;
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            poz.Cena = decimal.Parse(kol[idx_cena100].Replace(".", ","));
                                            poz.Cena = poz.Cena / 100;
                                        }
                                        catch { }
                                    }
                                }
                                if (idx_il != -1 && idx_il <= kol.Length)
                                {
                                    try
                                    {
                                        poz.IloscKompletacja = decimal.Parse(kol[idx_il].Replace(",", "."));
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            poz.IloscKompletacja = decimal.Parse(kol[idx_il].Replace(".", ","));
                                        }
                                        catch { }
                                    }
                                }
                                // Scanned quantities start at zero. The file's quantity goes only
                                // into IloscKompletacja.
                                poz.IloscNaDokumencie = 0;
                                poz.Ilosc = 0;
                                if (idx_pole01 != -1 && idx_pole01 <= kol.Length)
                                {
                                    try
                                    {
                                        poz.Pole01 = kol[idx_pole01];
                                    }
                                    catch { }
                                }
                                if (idx_pole02 != -1 && idx_pole02 <= kol.Length)
                                {
                                    try
                                    {
                                        poz.Pole02 = kol[idx_pole02];
                                    }
                                    catch { }
                                }

                                poz.IdDokumentu = dok2.IdDokumentu;
                                try
                                {
                                    // Only positions that DodajPozycjeKompletacja accepts are
                                    // counted. A false return or an exception skips the line
                                    // without a message.
                                    if (dok2.DodajPozycjeKompletacja(poz))
                                        wynik.IlePozycjiWczytane = wynik.IlePozycjiWczytane + 1;
                                }
                                catch
                                {
                                }
                                //wyswietlenie pasku postęp...
                                if (cout_pasowanie % 10 == 0)
                                {
                                    // Progress is updated on every tenth counted line. With 25
                                    // lines it updates at 10 and 20 and shows 40 % and 80 %.
                                    PanelT.progressBar1.Value = cout_pasowanie;
                                    PanelT.progressBar1.Refresh();
                                    PanelT.label_import.Text = (int)((decimal)cout_pasowanie / (decimal)wynik.IlePozycji * 100) + " %";
                                    PanelT.label_import.Refresh();
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }
            }
            file.Close();
             PanelT.Visible = false;
            wynik.result = true;
            return wynik;
        }

        #endregion

        /// <summary>
        /// Disposes the components container when called from Dispose(), then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the 240x320 screen. The list fills the top, three summary labels sit under it,
        /// and the eight action buttons form two rows of four at the bottom. All buttons share the
        /// focus highlight and KeyPress handlers. The list's context menu points to the same
        /// handlers as the buttons, and panel1 holds the export progress overlay.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_dokumentstary = new System.Windows.Forms.Panel();
            this.buttonGetFromFTP = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonDrukuj = new System.Windows.Forms.Button();
            this.buttonWyslijFTP = new System.Windows.Forms.Button();
            this.buttonWyslijPC = new System.Windows.Forms.Button();
            this.buttonPodglad = new System.Windows.Forms.Button();
            this.buttonSkanuj = new System.Windows.Forms.Button();
            this.buttonESC = new System.Windows.Forms.Button();
            this.labelViewKontrahent = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_transmisja = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_import = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lista = new System.Windows.Forms.ListView();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.label11 = new System.Windows.Forms.Label();
            this.labelTYP = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel_dokumentstary.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_dokumentstary
            // 
            this.panel_dokumentstary.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.panel_dokumentstary.Controls.Add(this.buttonGetFromFTP);
            this.panel_dokumentstary.Controls.Add(this.buttonDelete);
            this.panel_dokumentstary.Controls.Add(this.buttonDrukuj);
            this.panel_dokumentstary.Controls.Add(this.buttonWyslijFTP);
            this.panel_dokumentstary.Controls.Add(this.buttonWyslijPC);
            this.panel_dokumentstary.Controls.Add(this.buttonPodglad);
            this.panel_dokumentstary.Controls.Add(this.buttonSkanuj);
            this.panel_dokumentstary.Controls.Add(this.buttonESC);
            this.panel_dokumentstary.Controls.Add(this.labelViewKontrahent);
            this.panel_dokumentstary.Controls.Add(this.panel1);
            this.panel_dokumentstary.Controls.Add(this.lista);
            this.panel_dokumentstary.Controls.Add(this.label11);
            this.panel_dokumentstary.Controls.Add(this.labelTYP);
            this.panel_dokumentstary.Controls.Add(this.label3);
            this.panel_dokumentstary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dokumentstary.Location = new System.Drawing.Point(0, 0);
            this.panel_dokumentstary.Name = "panel_dokumentstary";
            this.panel_dokumentstary.Size = new System.Drawing.Size(240, 320);
            // 
            // buttonGetFromFTP
            // 
            this.buttonGetFromFTP.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonGetFromFTP.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonGetFromFTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonGetFromFTP.Location = new System.Drawing.Point(122, 276);
            this.buttonGetFromFTP.Name = "buttonGetFromFTP";
            this.buttonGetFromFTP.Size = new System.Drawing.Size(55, 40);
            this.buttonGetFromFTP.TabIndex = 7;
            this.buttonGetFromFTP.Text = "FTP ->";
            this.buttonGetFromFTP.Click += new System.EventHandler(this.buttonGetFromFTP_Click);
            this.buttonGetFromFTP.GotFocus += new System.EventHandler(this.buttonGotFocus);
            this.buttonGetFromFTP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonSkanuj_KeyPress);
            this.buttonGetFromFTP.LostFocus += new System.EventHandler(this.buttonLostFocus);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDelete.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDelete.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonDelete.Location = new System.Drawing.Point(181, 276);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(55, 40);
            this.buttonDelete.TabIndex = 8;
            this.buttonDelete.Text = "Usuń";
            this.buttonDelete.Click += new System.EventHandler(this.pictureBoxDelete_Click);
            this.buttonDelete.GotFocus += new System.EventHandler(this.buttonGotFocus);
            this.buttonDelete.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonSkanuj_KeyPress);
            this.buttonDelete.LostFocus += new System.EventHandler(this.buttonLostFocus);
            // 
            // buttonDrukuj
            // 
            this.buttonDrukuj.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDrukuj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDrukuj.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonDrukuj.Location = new System.Drawing.Point(63, 276);
            this.buttonDrukuj.Name = "buttonDrukuj";
            this.buttonDrukuj.Size = new System.Drawing.Size(55, 40);
            this.buttonDrukuj.TabIndex = 6;
            this.buttonDrukuj.Text = "Wydruk";
            this.buttonDrukuj.Click += new System.EventHandler(this.pictureBoxPrint_Click);
            this.buttonDrukuj.GotFocus += new System.EventHandler(this.buttonGotFocus);
            this.buttonDrukuj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonSkanuj_KeyPress);
            this.buttonDrukuj.LostFocus += new System.EventHandler(this.buttonLostFocus);
            // 
            // buttonWyslijFTP
            // 
            this.buttonWyslijFTP.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonWyslijFTP.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWyslijFTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonWyslijFTP.Location = new System.Drawing.Point(181, 230);
            this.buttonWyslijFTP.Name = "buttonWyslijFTP";
            this.buttonWyslijFTP.Size = new System.Drawing.Size(55, 40);
            this.buttonWyslijFTP.TabIndex = 4;
            this.buttonWyslijFTP.Text = "-> FTP";
            this.buttonWyslijFTP.Click += new System.EventHandler(this.pictureBoxFTP_Click);
            this.buttonWyslijFTP.GotFocus += new System.EventHandler(this.buttonGotFocus);
            this.buttonWyslijFTP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonSkanuj_KeyPress);
            this.buttonWyslijFTP.LostFocus += new System.EventHandler(this.buttonLostFocus);
            // 
            // buttonWyslijPC
            // 
            this.buttonWyslijPC.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonWyslijPC.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWyslijPC.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonWyslijPC.Location = new System.Drawing.Point(122, 230);
            this.buttonWyslijPC.Name = "buttonWyslijPC";
            this.buttonWyslijPC.Size = new System.Drawing.Size(55, 40);
            this.buttonWyslijPC.TabIndex = 3;
            this.buttonWyslijPC.Text = "-> PC";
            this.buttonWyslijPC.Click += new System.EventHandler(this.pictureBoxDoPC_Click);
            this.buttonWyslijPC.GotFocus += new System.EventHandler(this.buttonGotFocus);
            this.buttonWyslijPC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonSkanuj_KeyPress);
            this.buttonWyslijPC.LostFocus += new System.EventHandler(this.buttonLostFocus);
            // 
            // buttonPodglad
            // 
            this.buttonPodglad.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonPodglad.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPodglad.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonPodglad.Location = new System.Drawing.Point(63, 230);
            this.buttonPodglad.Name = "buttonPodglad";
            this.buttonPodglad.Size = new System.Drawing.Size(55, 40);
            this.buttonPodglad.TabIndex = 2;
            this.buttonPodglad.Text = "Podgląd";
            this.buttonPodglad.Click += new System.EventHandler(this.pictureBoxEdytuj_Click);
            this.buttonPodglad.GotFocus += new System.EventHandler(this.buttonGotFocus);
            this.buttonPodglad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonSkanuj_KeyPress);
            this.buttonPodglad.LostFocus += new System.EventHandler(this.buttonLostFocus);
            // 
            // buttonSkanuj
            // 
            this.buttonSkanuj.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSkanuj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSkanuj.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonSkanuj.Location = new System.Drawing.Point(4, 230);
            this.buttonSkanuj.Name = "buttonSkanuj";
            this.buttonSkanuj.Size = new System.Drawing.Size(55, 40);
            this.buttonSkanuj.TabIndex = 1;
            this.buttonSkanuj.Text = "Skanuj";
            this.buttonSkanuj.Click += new System.EventHandler(this.pictureBoxSkanuj_Click);
            this.buttonSkanuj.GotFocus += new System.EventHandler(this.buttonGotFocus);
            this.buttonSkanuj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonSkanuj_KeyPress);
            this.buttonSkanuj.LostFocus += new System.EventHandler(this.buttonLostFocus);
            // 
            // buttonESC
            // 
            this.buttonESC.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonESC.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonESC.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.buttonESC.Location = new System.Drawing.Point(4, 276);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new System.Drawing.Size(55, 40);
            this.buttonESC.TabIndex = 5;
            this.buttonESC.Text = "Wróć";
            this.buttonESC.Click += new System.EventHandler(this.buttonESC_Click);
            this.buttonESC.GotFocus += new System.EventHandler(this.buttonGotFocus);
            this.buttonESC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonSkanuj_KeyPress);
            this.buttonESC.LostFocus += new System.EventHandler(this.buttonLostFocus);
            // 
            // labelViewKontrahent
            // 
            this.labelViewKontrahent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelViewKontrahent.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.labelViewKontrahent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelViewKontrahent.Location = new System.Drawing.Point(3, 210);
            this.labelViewKontrahent.Name = "labelViewKontrahent";
            this.labelViewKontrahent.Size = new System.Drawing.Size(234, 16);
            this.labelViewKontrahent.Text = "Kontrahent:";
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.BackColor = System.Drawing.Color.MediumAquamarine;
            this.panel1.Controls.Add(this.label_transmisja);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(9, 22);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(222, 122);
            // 
            // label_transmisja
            // 
            this.label_transmisja.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.label_transmisja.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label_transmisja.Location = new System.Drawing.Point(9, 20);
            this.label_transmisja.Name = "label_transmisja";
            this.label_transmisja.Size = new System.Drawing.Size(207, 14);
            this.label_transmisja.Text = "label3";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.panel2.Controls.Add(this.label_import);
            this.panel2.Controls.Add(this.progressBar1);
            this.panel2.Location = new System.Drawing.Point(1, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(218, 118);
            // 
            // label_import
            // 
            this.label_import.Location = new System.Drawing.Point(3, 44);
            this.label_import.Name = "label_import";
            this.label_import.Size = new System.Drawing.Size(212, 15);
            this.label_import.Text = "Eksport danych";
            this.label_import.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(10, 67);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(190, 20);
            // 
            // lista
            // 
            this.lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lista.ContextMenu = this.contextMenu1;
            this.lista.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lista.FullRowSelect = true;
            this.lista.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(240, 170);
            this.lista.TabIndex = 0;
            this.lista.View = System.Windows.Forms.View.Details;
            this.lista.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lista_KeyPress);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            this.contextMenu1.MenuItems.Add(this.menuItem3);
            this.contextMenu1.MenuItems.Add(this.menuItem4);
            this.contextMenu1.MenuItems.Add(this.menuItem5);
            this.contextMenu1.MenuItems.Add(this.menuItem7);
            this.contextMenu1.MenuItems.Add(this.menuItem8);
            this.contextMenu1.MenuItems.Add(this.menuItem9);
            this.contextMenu1.MenuItems.Add(this.menuItem10);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Skanowanie nowych pozycji";
            this.menuItem1.Click += new System.EventHandler(this.pictureBoxSkanuj_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Edycja pozycji";
            this.menuItem2.Click += new System.EventHandler(this.pictureBoxEdytuj_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Wyśłij dokument do komutera PC";
            this.menuItem3.Click += new System.EventHandler(this.pictureBoxDoPC_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Wyśli dokument do serwera FTP";
            this.menuItem4.Click += new System.EventHandler(this.pictureBoxFTP_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "Drukuj dokument";
            this.menuItem5.Click += new System.EventHandler(this.pictureBoxPrint_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "Usuń dokument";
            this.menuItem7.Click += new System.EventHandler(this.pictureBoxDelete_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "-";
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "-";
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "Usuń wszystkie dokumenty";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(89, 191);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(148, 14);
            this.label11.Text = "KOMPLETACJA 100%";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label11.Visible = false;
            // 
            // labelTYP
            // 
            this.labelTYP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTYP.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.labelTYP.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTYP.ForeColor = System.Drawing.Color.Navy;
            this.labelTYP.Location = new System.Drawing.Point(3, 191);
            this.labelTYP.Name = "labelTYP";
            this.labelTYP.Size = new System.Drawing.Size(75, 14);
            this.labelTYP.Text = "Dowolny";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(1, 173);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(238, 16);
            this.label3.Text = "label3";
            // 
            // DokumentyLista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panel_dokumentstary);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DokumentyLista";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Dokumenty_Load);
            this.panel_dokumentstary.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
