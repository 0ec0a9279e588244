/*
 * Moves data between the device's local SQL Server CE tables and an outside source. Goods,
 * contractors and picking documents are downloaded into text files under Program.ApplicationPath
 * and parsed into the tables, and goods, contractors and documents are written to files and sent
 * out. The radio buttons pick the transport: Host is a raw TCP exchange to a USB or WiFi address,
 * FTP uses an FtpClient, and SQL runs a configured query on a SQL Server and saves its rows as a
 * file. Each import handler fetches into a fixed file name and then calls the matching Wczytaj
 * method on that same path, while the export handlers let Common write and send the file. All work
 * runs on the UI thread, so the shared PanelT overlay is refreshed by hand and the Pending flag
 * stops a second action started from a nested message pump.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using Microsoft.WindowsCE.Forms;
using RemObjects.InternetPack;
using RemObjects.InternetPack.Ftp;
using System.Collections.Generic;

namespace Zalvolia.Okna
{
    /// <summary>
    /// The form is laid out for a 240 by 320 screen. The top strip holds the transport choice and
    /// the Pobierz, Wyślij and Wróć buttons, the import and export panels share the area below it,
    /// and labelResult sits at the bottom.
    /// </summary>
    public class Transmisja : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Progress overlay shared by every transfer and import method here. It is created with the
        /// form but added to Controls only in Transmisja_Load, at the same top edge as labelResult
        /// (y = 234). Each method shows it with its own mix of progress bar and labels and hides it
        /// when done.
        /// </summary>
        private Zalvolia.Okna.PanTran PanelT = new PanTran();
        private System.Windows.Forms.Panel panel11;
        /// <summary>
        /// panelImport and panelExport both start hidden. button1 shows panelImport and button2
        /// shows panelExport, each hiding the other, and a finished or failed import hides
        /// panelImport again.
        /// </summary>
        private System.Windows.Forms.Panel panelImport;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button buttonPobierzTowary;
        private System.Windows.Forms.Panel panelExport;
        private System.Windows.Forms.Button buttonWyslijDokumenty;
        private System.Windows.Forms.Button buttonPobierzDokumenty;
        private System.Windows.Forms.Button buttonPobierzKontrahenci;
        private System.Windows.Forms.Button buttonWyslijKontrahenci;
        private System.Windows.Forms.Button buttonWyslijTowary;
        private System.Windows.Forms.Button button14;
        /// <summary>
        /// Shows the record count after an import and the row counter while GetSqlQueryToFile is
        /// reading. The handlers clear it whenever a panel is switched.
        /// </summary>
        private System.Windows.Forms.Label labelResult;
        /// <summary>
        /// radioButton1 (Host), radioButton2 (FTP) and radioButton3 (SQL) share the container
        /// panel12, so WinForms keeps at most one of them checked. radioButton4 (USB) and
        /// radioButton5 (WiFi) sit in panel1 and form a separate group that only matters for Host.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Button buttonWyslijDokKompletacja;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton5;
        /// <summary>
        /// Re-entry guard. The handlers call Application.DoEvents, and the Wczytaj methods do too,
        /// so a tap on another button could run a second handler in the middle of a transfer. Each
        /// action handler returns at once while this is set, and clears it when it finishes or
        /// gives up.
        /// </summary>
        private bool Pending;
	
        public Transmisja()
        {
            // Runs before InitializeComponent, so it acts on the form before any designer control
            // exists.
            new Zalvolia.FullScreenComponents.FormInitialization().Execute(this);
            InitializeComponent();
            // Clears the designer's placeholder text so the result line starts empty.
            labelResult.Text = "";
            // Pins the export panel onto the import panel's position, so the two panels take turns
            // occupying one area.
            panelExport.Location = panelImport.Location;
            this.Width = 240;
        }
		
        //Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        #region Windows Form Designer generated code
		
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel11 = new System.Windows.Forms.Panel();
            panel12 = new System.Windows.Forms.Panel();
            radioButton1 = new System.Windows.Forms.RadioButton();
            panel1 = new System.Windows.Forms.Panel();
            radioButton5 = new System.Windows.Forms.RadioButton();
            radioButton4 = new System.Windows.Forms.RadioButton();
            radioButton3 = new System.Windows.Forms.RadioButton();
            radioButton2 = new System.Windows.Forms.RadioButton();
            button14 = new System.Windows.Forms.Button();
            button2 = new System.Windows.Forms.Button();
            labelResult = new System.Windows.Forms.Label();
            button1 = new System.Windows.Forms.Button();
            panelImport = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            buttonPobierzDokumenty = new System.Windows.Forms.Button();
            buttonPobierzKontrahenci = new System.Windows.Forms.Button();
            buttonPobierzTowary = new System.Windows.Forms.Button();
            panelExport = new System.Windows.Forms.Panel();
            label3 = new System.Windows.Forms.Label();
            buttonWyslijDokKompletacja = new System.Windows.Forms.Button();
            buttonWyslijKontrahenci = new System.Windows.Forms.Button();
            buttonWyslijTowary = new System.Windows.Forms.Button();
            buttonWyslijDokumenty = new System.Windows.Forms.Button();
            panel11.SuspendLayout();
            panel12.SuspendLayout();
            panel1.SuspendLayout();
            panelImport.SuspendLayout();
            panelExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel11
            // 
            panel11.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            panel11.Controls.Add(panel12);
            panel11.Controls.Add(button14);
            panel11.Controls.Add(button2);
            panel11.Controls.Add(labelResult);
            panel11.Controls.Add(button1);
            panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            panel11.Location = new System.Drawing.Point(0, 0);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(240, 320);
            // 
            // panel12
            // 
            panel12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            panel12.BackColor = System.Drawing.Color.PaleGoldenrod;
            panel12.Controls.Add(radioButton1);
            panel12.Controls.Add(panel1);
            panel12.Controls.Add(radioButton3);
            panel12.Controls.Add(radioButton2);
            panel12.Location = new System.Drawing.Point(2, 3);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(156, 66);
            // 
            // radioButton1
            // 
            radioButton1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            radioButton1.Location = new System.Drawing.Point(2, 2);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(56, 20);
            radioButton1.TabIndex = 5;
            radioButton1.Text = "Host";
            radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.PaleGoldenrod;
            panel1.Controls.Add(radioButton5);
            panel1.Controls.Add(radioButton4);
            panel1.Location = new System.Drawing.Point(54, 2);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(102, 17);
            // 
            // radioButton5
            // 
            radioButton5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            radioButton5.Location = new System.Drawing.Point(49, 2);
            radioButton5.Name = "radioButton5";
            radioButton5.Size = new System.Drawing.Size(41, 16);
            radioButton5.TabIndex = 9;
            radioButton5.Text = "WiFi";
            // 
            // radioButton4
            // 
            radioButton4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            radioButton4.Location = new System.Drawing.Point(5, 2);
            radioButton4.Name = "radioButton4";
            radioButton4.Size = new System.Drawing.Size(59, 16);
            radioButton4.TabIndex = 8;
            radioButton4.Text = "USB";
            // 
            // radioButton3
            // 
            radioButton3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            radioButton3.Location = new System.Drawing.Point(2, 44);
            radioButton3.Name = "radioButton3";
            radioButton3.Size = new System.Drawing.Size(49, 20);
            radioButton3.TabIndex = 7;
            radioButton3.Text = "SQL";
            radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            radioButton2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            radioButton2.Location = new System.Drawing.Point(2, 23);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(49, 20);
            radioButton2.TabIndex = 6;
            radioButton2.Text = "FTP";
            radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // button14
            // 
            button14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            button14.BackColor = System.Drawing.Color.WhiteSmoke;
            button14.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            button14.Location = new System.Drawing.Point(164, 287);
            button14.Name = "button14";
            button14.Size = new System.Drawing.Size(72, 30);
            button14.TabIndex = 4;
            button14.Text = "Wróć";
            button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // button2
            // 
            button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            button2.BackColor = System.Drawing.Color.WhiteSmoke;
            button2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            button2.Location = new System.Drawing.Point(164, 38);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(72, 30);
            button2.TabIndex = 3;
            button2.Text = "Wyślij";
            button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // labelResult
            // 
            labelResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            labelResult.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            labelResult.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            labelResult.ForeColor = System.Drawing.Color.Black;
            labelResult.Location = new System.Drawing.Point(0, 234);
            labelResult.Name = "labelResult";
            labelResult.Size = new System.Drawing.Size(240, 50);
            labelResult.Text = "label1";
            // 
            // button1
            // 
            button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            button1.BackColor = System.Drawing.Color.WhiteSmoke;
            button1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            button1.Location = new System.Drawing.Point(164, 3);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(72, 30);
            button1.TabIndex = 2;
            button1.Text = "Pobierz";
            button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panelImport
            // 
            panelImport.Anchor = 
                ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right));
            panelImport.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            panelImport.Controls.Add(label2);
            panelImport.Controls.Add(buttonPobierzDokumenty);
            panelImport.Controls.Add(buttonPobierzKontrahenci);
            panelImport.Controls.Add(buttonPobierzTowary);
            panelImport.Location = new System.Drawing.Point(0, 72);
            panelImport.Name = "panelImport";
            panelImport.Size = new System.Drawing.Size(240, 161);
            panelImport.Visible = false;
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            label2.BackColor = System.Drawing.Color.FromArgb(0, 64, 192);
            label2.ForeColor = Color.White;
            label2.Location = new System.Drawing.Point(11, 3);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(218, 16);
            label2.Text = "IMPORT DANYCH";
            label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonPobierzDokumenty
            // 
            buttonPobierzDokumenty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            buttonPobierzDokumenty.BackColor = System.Drawing.Color.WhiteSmoke;
            buttonPobierzDokumenty.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            buttonPobierzDokumenty.Location = new System.Drawing.Point(24, 101);
            buttonPobierzDokumenty.Name = "buttonPobierzDokumenty";
            buttonPobierzDokumenty.Size = new System.Drawing.Size(193, 32);
            buttonPobierzDokumenty.TabIndex = 6;
            buttonPobierzDokumenty.Text = "Dokumenty (kompletacja)";
            buttonPobierzDokumenty.Click += new System.EventHandler(this.buttonPobierzDokumenty_Click);
            // 
            // buttonPobierzKontrahenci
            // 
            buttonPobierzKontrahenci.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            buttonPobierzKontrahenci.BackColor = System.Drawing.Color.WhiteSmoke;
            buttonPobierzKontrahenci.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            buttonPobierzKontrahenci.Location = new System.Drawing.Point(24, 63);
            buttonPobierzKontrahenci.Name = "buttonPobierzKontrahenci";
            buttonPobierzKontrahenci.Size = new System.Drawing.Size(193, 32);
            buttonPobierzKontrahenci.TabIndex = 5;
            buttonPobierzKontrahenci.Text = "Kontrahenci";
            buttonPobierzKontrahenci.Click += new System.EventHandler(this.buttonPobierzKontrahenci_Click);
            // 
            // buttonPobierzTowary
            // 
            buttonPobierzTowary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            buttonPobierzTowary.BackColor = System.Drawing.Color.WhiteSmoke;
            buttonPobierzTowary.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            buttonPobierzTowary.Location = new System.Drawing.Point(24, 24);
            buttonPobierzTowary.Name = "buttonPobierzTowary";
            buttonPobierzTowary.Size = new System.Drawing.Size(193, 32);
            buttonPobierzTowary.TabIndex = 3;
            buttonPobierzTowary.Text = "Towary";
            buttonPobierzTowary.Click += new System.EventHandler(this.buttonPobierzTowary_Click);
            // 
            // panelExport
            // 
            panelExport.Anchor = 
                ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                    | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right));
            panelExport.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            panelExport.Controls.Add(label3);
            panelExport.Controls.Add(buttonWyslijDokKompletacja);
            panelExport.Controls.Add(buttonWyslijKontrahenci);
            panelExport.Controls.Add(buttonWyslijTowary);
            panelExport.Controls.Add(buttonWyslijDokumenty);
            panelExport.Location = new System.Drawing.Point(0, 72);
            panelExport.Name = "panelExport";
            panelExport.Size = new System.Drawing.Size(240, 161);
            panelExport.Visible = false;
            // 
            // label3
            // 
            label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            label3.BackColor = System.Drawing.Color.FromArgb(0, 64, 192);
            label3.ForeColor = Color.White;
            label3.Location = new System.Drawing.Point(11, 3);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(218, 16);
            label3.Text = "EKSPORT DANYCH";
            label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonWyslijDokKompletacja
            // 
            buttonWyslijDokKompletacja.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            buttonWyslijDokKompletacja.BackColor = System.Drawing.Color.WhiteSmoke;
            buttonWyslijDokKompletacja.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            buttonWyslijDokKompletacja.Location = new System.Drawing.Point(25, 127);
            buttonWyslijDokKompletacja.Name = "buttonWyslijDokKompletacja";
            buttonWyslijDokKompletacja.Size = new System.Drawing.Size(191, 31);
            buttonWyslijDokKompletacja.TabIndex = 7;
            buttonWyslijDokKompletacja.Text = "Dokumenty (Kompletacja)";
            buttonWyslijDokKompletacja.Click += new System.EventHandler(this.buttonWyslijDokKompletacja_Click);
            // 
            // buttonWyslijKontrahenci
            // 
            buttonWyslijKontrahenci.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            buttonWyslijKontrahenci.BackColor = System.Drawing.Color.WhiteSmoke;
            buttonWyslijKontrahenci.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            buttonWyslijKontrahenci.Location = new System.Drawing.Point(25, 92);
            buttonWyslijKontrahenci.Name = "buttonWyslijKontrahenci";
            buttonWyslijKontrahenci.Size = new System.Drawing.Size(191, 31);
            buttonWyslijKontrahenci.TabIndex = 6;
            buttonWyslijKontrahenci.Text = "Kontrahenci";
            buttonWyslijKontrahenci.Click += new System.EventHandler(this.buttonWyslijKontrahenci_Click);
            // 
            // buttonWyslijTowary
            // 
            buttonWyslijTowary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            buttonWyslijTowary.BackColor = System.Drawing.Color.WhiteSmoke;
            buttonWyslijTowary.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            buttonWyslijTowary.Location = new System.Drawing.Point(25, 57);
            buttonWyslijTowary.Name = "buttonWyslijTowary";
            buttonWyslijTowary.Size = new System.Drawing.Size(191, 31);
            buttonWyslijTowary.TabIndex = 5;
            buttonWyslijTowary.Text = "Towary";
            buttonWyslijTowary.Click += new System.EventHandler(this.buttonWyslijTowary_Click);
            // 
            // buttonWyslijDokumenty
            // 
            buttonWyslijDokumenty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            buttonWyslijDokumenty.BackColor = System.Drawing.Color.WhiteSmoke;
            buttonWyslijDokumenty.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            buttonWyslijDokumenty.Location = new System.Drawing.Point(25, 22);
            buttonWyslijDokumenty.Name = "buttonWyslijDokumenty";
            buttonWyslijDokumenty.Size = new System.Drawing.Size(191, 31);
            buttonWyslijDokumenty.TabIndex = 3;
            buttonWyslijDokumenty.Text = "Dokumenty";
            buttonWyslijDokumenty.Click += new System.EventHandler(this.buttonWyslijDokumenty_Click);
            // 
            // Transmisja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(panelExport);
            this.Controls.Add(panelImport);
            this.Controls.Add(panel11);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Transmisja";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Transmisja_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Transmisja_Closing);
            panel11.ResumeLayout(false);
            panel12.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panelImport.ResumeLayout(false);
            panelExport.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		
        #region pomocnicze
		
        /// <summary>
        /// Finishes setup once the form is loaded. It adds the overlay, applies the stored
        /// transport defaults, and hides the SQL option when it has nothing to run.
        /// </summary>
        private void Transmisja_Load(object sender, System.EventArgs e)
        {
            new Zalvolia.FullScreenComponents.SetControlToFullScreen().Execute(this);
            // PanelT is added at run time and brought to the front, so when shown it covers
            // labelResult and the lower part of the active panel. It is hidden until the first
            // transfer starts.
            this.Controls.Add(PanelT);
            PanelT.Location = new Point(0, 234);
            PanelT.BringToFront();
            Pending = false;
            PanelT.Hide();
            // The SQL choice is hidden only when both the goods and contractor queries are empty.
            // If either query is set it stays visible, and each import handler checks its own
            // query later.
            if (Parametry.SQLQUERY_Kontrahenci == "" && Parametry.SQLQUERY_Towary == "")
            {
                radioButton3.Visible = false;
            }
            // The stored default selects Host or FTP, so SQL is never preselected. Setting Checked
            // here also fires the CheckedChanged handlers.
            radioButton1.Checked = Parametry.TransmisjaDefaultPC;
            radioButton2.Checked = !(Parametry.TransmisjaDefaultPC);
            // The USB/WiFi choice only applies to the Host transport. That is why panel1 is
            // enabled only while radioButton1 is checked, the same rule the radio handlers keep.
            panel1.Enabled = radioButton1.Checked;
            // Restores the stored USB/WiFi choice. GetFileFromPC and the SendToPC calls read
            // radioButton4 to override the stored setting.
            radioButton4.Checked = Parametry.TransmisjaUSB;
            radioButton5.Checked = !(Parametry.TransmisjaUSB);

        }
		
        private void Transmisja_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PanelT.Dispose();
        }
		
        private void button3_Click(object sender, System.EventArgs e)
        {
        }
		
        private void button4_Click(object sender, System.EventArgs e)
        {
            Close();
        }
		
        #endregion
		
        #region transmisja FTP
		
        /// <summary>
        /// Downloads one remote file into nazwa_local and returns true only after the transfer and
        /// the closing Quit both succeeded. An empty nazwa_remote makes it list the server
        /// directory and let the user pick a file. Resolve, connect and login failures show a
        /// message and return false. Errors raised during login, listing or transfer are rethrown
        /// as FtpException, so they all end in the single handler at the end of the outer try.
        /// </summary>
        private bool GetFileFromFTP(String nazwa_remote, String nazwa_local)
        {
            // Only the status label is shown during FTP, because the progress bar and import label
            // are not updated by this method.
            PanelT.progressBar1.Visible = false;
            PanelT.label_import.Visible = false;
            PanelT.label_transmisja.Text = "Rozpoczynam transmisję FTP...";
            PanelT.label_transmisja.Visible = true;
            PanelT.Show();
            PanelT.progressBar1.Value = 0;
            PanelT.Refresh();
            FtpClient ftp;
            Boolean result = false;
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            ftp = null;
            System.Net.IPHostEntry hst = null;
            long fileSize = 0;
			
            try
            {
                // The host name is resolved before any client exists. A lookup failure only needs
                // the cursor and overlay reset before returning false.
                hst = System.Net.Dns.GetHostEntry(Parametry.FTPHost);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                PanelT.Hide();
                MessageBox.Show(ex.Message);
                return false;
            }
			
            Stream file_dst;
            WyborText wb;
            try
            {
                ftp = new FtpClient();
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                // Only the first address returned by DNS is used, and HostName is set to that
                // address's text rather than to the configured name.
                ftp.HostAddress = hst.AddressList[0];
                ftp.HostName = hst.AddressList[0].ToString();
                ftp.Port = Parametry.FTPPort;
                // The same configured user goes into both Account and UserName.
                ftp.Account = Parametry.FTPUser;
                ftp.UserName = Parametry.FTPUser;
                ftp.Password = Parametry.FTPPassword;
                PanelT.label_transmisja.Text = "Łączenie z serwerem FTP...";
                PanelT.label_transmisja.Refresh();
                // Passive mode comes from the FTPPasive setting and must be set before Open.
                ftp.Passive = Parametry.FTPPasive;
                try
                {
                    ftp.Open();
                }
                catch
                {
                    // A failed Open shows its own message and returns false straight away, without
                    // going through the FtpException handler below.
                    PanelT.label_transmisja.Text = "Nie można połączyć się z serwerem FTP.";
                    PanelT.label_transmisja.Refresh();
                    Cursor.Current = Cursors.Default;
                    Cursor.Hide();
                    MessageBox.Show("Połączenie nie powiodło się.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
				
                try
                {
                    PanelT.label_transmisja.Text = "Logowanie do serwera FTP...";
                    PanelT.label_transmisja.Refresh();
                    // Login runs with a timeout of 10 on the connection. Listing and transfer
                    // later raise it to 30. Any login error is rewrapped so the outer FtpException
                    // handler deals with it.
                    ftp.CurrentConnection.TimeoutEnabled = true;
                    ftp.CurrentConnection.Timeout = 10;
                    ftp.Login();
                }
                catch (Exception ex)
                {
                    throw new FtpException(ex.Message);
                }
				
                // The local file is created, or truncated, before the listing. Retrieve writes
                // through the writer's BaseStream, so the raw bytes land in the file without any
                // text encoding.
                file_dst = new StreamWriter(nazwa_local, false).BaseStream;
                try
                {
                    ftp.CurrentConnection.TimeoutEnabled = true;
                    ftp.CurrentConnection.Timeout = 30;
                    // An empty FTPSourceDir keeps the directory the server starts in after login.
                    if (Parametry.FTPSourceDir != "")
                    {
                        ftp.ChangeDirectory(Parametry.FTPSourceDir);
                    }
                    // List fills CurrentDirectoryContents, which both the picker loop and the size
                    // lookup below read.
                    ftp.List();
                    if (nazwa_remote == "")
                    {
                        // The picker lists file names only, because directory entries are skipped.
                        wb = new Zalvolia.Okna.WyborText("");
                        wb.listBox1.DisplayMember = "Size";
                        wb.listBox1.ValueMember = "FileName";
                        foreach (FtpListingItem it in ftp.CurrentDirectoryContents)
                        {
                            if (it.Directory) { continue; }
                            wb.listBox1.Items.Add(it.FileName);
                        }
                        // If the dialog is cancelled, nazwa_remote stays empty and the throw
                        // further down turns that into the connection-failed message.
                        if (wb.ShowDialog() == DialogResult.OK)
                        {
                            nazwa_remote = wb.listBox1.Text;
                        }
                        this.Refresh();
                        Application.DoEvents();
                    }
					
                    // Looks up the chosen file's size to pass to Retrieve. A name typed into
                    // FTPSourceFileName that is missing from the listing leaves fileSize at 0.
                    foreach (FtpListingItem it in ftp.CurrentDirectoryContents)
                    {
                        if (it.FileName == nazwa_remote)
                        {
                            fileSize = it.Size;
                            break;
                        }
                    }
                    if (nazwa_remote != "")
                    {
                        PanelT.label_transmisja.Text = "Transmisja pliku...";
                        PanelT.label_transmisja.Refresh();
                        ftp.Retrieve(nazwa_remote, fileSize, file_dst);
                        // A failed delete only warns. The download still counts as successful, so
                        // the file may be fetched again on the next run.
                        if (Parametry.DeleteFileOnFtp)
                        {
                            PanelT.label_transmisja.Text = "Usuwam plik z serwera...";
                            PanelT.label_transmisja.Refresh();
                            try
                            {
                                ftp.Delete(nazwa_remote);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Nie można usunąc pliku z serwera FTP.\n" + ex.Message);
                            }
                        }
                        result = true;
                    }
                    else
                    {
                        // An empty name, from a cancelled picker with no configured name, is
                        // turned into a failure here.
                        throw new Exception();
                    }
                }
                catch (Exception ex)
                {
                    // The local stream is closed before rethrowing, so the outer handler does not
                    // leave the file open. The partly written file stays on disk.
                    try { file_dst.Close(); }
                    catch { }
                    throw new FtpException(ex.Message);
                }
				
                file_dst.Close();
				
                try
                {
                    // Quit is part of success. If it fails, result is reset to false even though
                    // the file was already written and closed.
                    ftp.Quit();
                }
                catch (Exception ex)
                {
                    result = false;
                    try { file_dst.Close(); }
                    catch { }
                    throw new FtpException(ex.Message);
                }
				
                ftp.Close();
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                PanelT.label_transmisja.Text = "Zakończono transmisję";
                PanelT.label_transmisja.Refresh();
            }
            catch (FtpException ex)
            {
                // Handles every failure wrapped as FtpException after Open succeeded. Exceptions
                // of other types, such as the local file failing to open, are not caught here and
                // leave the method. Only the goods import wraps its call in a try.
                Cursor.Current = Cursors.Default;
                Cursor.Hide();
                PanelT.Hide();
                MessageBox.Show("Połączenie nie powiodło się.\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                result = false;
                ftp.Dispose();
            }
			
            // Runs after both the normal path and the FtpException handler. It quits if the client
            // still reports a connection, then disposes the client and hides the overlay.
            if (ftp.Connected) { ftp.Quit(); }
            ftp.Dispose();
            PanelT.Hide();
            return result;
        }

        #endregion
		
        #region transmisja SQL
		
        /// <summary>
        /// Builds the SQL Server connection string from Parametry in one of four forms: integrated
        /// security or not, and default or explicit port. A non-zero port is appended after a
        /// comma. For example, server "srv", port 1433 and database "mag" give "Data
        /// Source=srv,1433;Initial Catalog=mag;...". User ID and Password are appended in all four
        /// forms. The values are concatenated as they are.
        /// </summary>
        internal static String GetConnectionStringFromParams()
        {
	
            if (Parametry.SQL_NTAuthority)
            {
                // Port 0 means no port part is written, which leaves the port choice to the SQL
                // client.
                if (Parametry.SQL_Port == 0)
                {
                    return "Data Source=" + Parametry.SQL_Server + ";Initial Catalog=" + Parametry.SQL_Database + ";Integrated Security=SSPI;User ID=" + Parametry.SQL_User + ";Password=" + Parametry.SQL_Password + ";";
                }
                else
                {
                    return "Data Source=" + Parametry.SQL_Server + "," + Parametry.SQL_Port.ToString() + ";Initial Catalog=" + Parametry.SQL_Database + ";Integrated Security=SSPI;User ID=" + Parametry.SQL_User + ";Password=" + Parametry.SQL_Password + ";";
                }
            }
            else
            {
                if (Parametry.SQL_Port == 0)
                {
                    return "Data Source=" + Parametry.SQL_Server + ";Initial Catalog=" + Parametry.SQL_Database + ";User ID=" + Parametry.SQL_User + ";Password=" + Parametry.SQL_Password + ";";
                }
                else
                {
                    return "Data Source=" + Parametry.SQL_Server + "," + Parametry.SQL_Port.ToString() + ";Initial Catalog=" + Parametry.SQL_Database + ";User ID=" + Parametry.SQL_User + ";Password=" + Parametry.SQL_Password + ";";
                }
            }
        }

        /// <summary>
        /// Fetches the goods file over FTP. With FTPSNameMethod 0 it uses the configured name,
        /// otherwise it passes an empty name so GetFileFromFTP shows its file picker.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            String nazwa="";
            if(Parametry.FTPSNameMethod==0)
            {
                nazwa=Parametry.FTPSourceFileName;
            }
            GetFileFromFTP(nazwa,Program.ApplicationPath + @"\towary.txt");
            PanelT.Hide();
        }

        /// <summary>
        /// Receives a file pushed by a PC over TCP and writes it to NazwaPliku. It connects to the
        /// host on TransmisjaDefaultPort and waits for a 256-byte ASCII command block that must
        /// read "PC_SENDING_DATA". It then copies everything that follows into the file until the
        /// peer closes the connection. It returns false when no address can be found, the old file
        /// cannot be deleted, the command differs, or the last attempt ended in an error.
        /// </summary>
        private Boolean GetFileFromPC(String NazwaPliku)
        {
            byte[] CommandBuffer = new byte[256];
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            Cursor.Show();
            PanelT.progressBar1.Visible = false;
            PanelT.label_import.Visible = false;
            PanelT.label_transmisja.Text = "Przygotowywanie do transmisji...";
            PanelT.label_transmisja.Visible = true;
            PanelT.Show();
            PanelT.progressBar1.Value = 0;
            PanelT.Refresh();

            // The configured default host is only used for the USB path, where it goes through
            // DNS. WiFi uses TransmisjaUserHost as it is.
            String Host = Zalvolia.Parametry.TransmisjaDefaultHost;
            IPHostEntry ipEntry;
            try
            {
                // On USB, stored or ticked in the window, the configured default host name is
                // resolved through DNS. On WiFi the address is taken as given from
                // TransmisjaUserHost further down, so ipEntry stays null in that case.
                if (Zalvolia.Parametry.TransmisjaUSB || radioButton4.Checked)
                {
                    ipEntry = System.Net.Dns.GetHostEntry(Host);
                }
                else
                {
                    ipEntry = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

            //usuwam stary plik...
            if (File.Exists(NazwaPliku))
            {
                try
                {
                    File.Delete(NazwaPliku);
                }
                catch
                {
                    return false;
                }
            }
			
            Boolean IOexception = false;
            PanelT.label_transmisja.Text = "Oczekuję na dane...";
            PanelT.label_transmisja.Refresh();

            // retryCount is shared by the reconnect loop and the handshake loop. Reconnects made
            // during the handshake therefore use up the same budget that limits the outer
            // attempts.
            int retryCount = 0;
            Stream myFile = null;
            TcpClient myTcpCli = null;
            NetworkStream myStream = null;
            String SrvAdr = "";
            try
            {
                if (Zalvolia.Parametry.TransmisjaUSB)
                {
                    // If ipEntry is null here, because WiFi was resolved above but TransmisjaUSB
                    // is stored as true, the exception is swallowed and SrvAdr stays empty.
                    SrvAdr = ipEntry.AddressList[0].ToString();
                }
                else
                {
                    SrvAdr = Zalvolia.Parametry.TransmisjaUserHost;
                }
            }
            catch { }
            // The radio buttons on the form override the stored USB/WiFi setting.
            try
            {
                if (radioButton4.Checked)
                {
                    // ipEntry is set whenever radioButton4 is checked, because the DNS step above
                    // uses the same condition.
                    SrvAdr = ipEntry.AddressList[0].ToString();
                }
                if (radioButton5.Checked)
                {
                    SrvAdr = Zalvolia.Parametry.TransmisjaUserHost;
                }
            }
            catch { }
            // Neither the stored setting nor the radio buttons gave an address, so there is
            // nothing to connect to.
            if (SrvAdr == "")
            {
                MessageBox.Show("Nie można ustalić adresu hosta");
                return false;
            }

            try
            {
                // Outer attempts continue while retryCount < TransmisjaTimeout + 1. With
                // TransmisjaTimeout = 3, at most four connections are made after errors in the
                // data phase. A completed transfer ends the loop through the break below.
                while (retryCount < (Zalvolia.Parametry.TransmisjaTimeout + 1))
                {
                    IOexception = false;
                    // FileMode.Create truncates the file, so each new attempt starts from an empty
                    // file instead of appending to a broken one.
                    myFile = File.Open(NazwaPliku, FileMode.Create);
                    // This constructor connects at once. A refused or unreachable host throws
                    // straight to the outer catch, which marks the download failed.
                    myTcpCli = new TcpClient(SrvAdr, Zalvolia.Parametry.TransmisjaDefaultPort);
                    myStream = myTcpCli.GetStream();
                    int ret = 0;

                    // One read fetches at most 8 KB, and that amount is written to the file before
                    // the next read.
                    int ReceiveBufferSize = 8192;
                    byte[] buffer = new byte[ReceiveBufferSize];
                    int SumReceived = 0;

                    // Handshake phase. The host must first send a 256-byte command block. A read
                    // returning 0 bytes means the peer closed, and the catch reconnects after one
                    // second. The block may arrive in parts: each read continues after the bytes
                    // already received, and a partial read does not count as a retry.
                    int odebrane = 0;
                    // The handshake has its own fixed limit of 10, independent of
                    // TransmisjaTimeout, and it counts on from whatever retryCount the outer loop
                    // already holds.
                    while (retryCount < 10)
                    {
                        try
                        {
                            // Reads into the rest of the 256-byte block: after a 100-byte read,
                            // the next call asks for 156 bytes at offset 100.
                            int ret1 = myStream.Read(CommandBuffer, odebrane, 256 - odebrane);
                            if (ret1 == 0)
                            {
                                throw new Exception();
                            }
                            else
                            {
                                odebrane += ret1;
                                if (odebrane == 256)
                                {
                                    break; // from while
                                }
                            }
                        }
                        catch
                        {
                            // Reconnects from scratch and resets the partial block, so the command
                            // is read again from its first byte. If Connect itself fails here, the
                            // exception reaches the outer catch.
                            myStream.Flush();
                            myStream.Close();
                            myTcpCli.Close();
                            Thread.Sleep(1000);
                            myTcpCli = new TcpClient();
                            myTcpCli.Connect(SrvAdr, Zalvolia.Parametry.TransmisjaDefaultPort);
                            myStream = myTcpCli.GetStream();
                            odebrane = 0;
                            retryCount++;
                        }
                    }
                    // Reaching 10 here means the handshake failed on every reconnect. The throw
                    // goes to the outer catch, which closes the socket and file and marks the
                    // download failed.
                    if (retryCount == 10)
                    {
                        throw new Exception();
                    }
					
                    // All 256 bytes are decoded and only trailing spaces are trimmed. The PC must
                    // pad the command with spaces: "PC_SENDING_DATA" plus 241 spaces matches,
                    // while zero-byte padding would not.
                    String DataCommand = System.Text.Encoding.ASCII.GetString(CommandBuffer, 0, 256);

                    // Any other command ends the attempt with false straight away and skips the
                    // delete-on-failure step at the end.
                    if (DataCommand.TrimEnd(' ') != "PC_SENDING_DATA")
                    {
                        try { myFile.Close(); }
                        catch { }
                        try { myStream.Close(); }
                        catch { }
                        try { myTcpCli.Close(); }
                        catch { }
                        return false;
                    }

                    // Data phase. The loop runs until Read returns 0, which means the PC has
                    // closed the connection and the file is complete.
                    while (true)
                    {
                        try
                        {
                            // A pause of 100 ms before each read lets more data gather between
                            // reads, at the cost of throughput.
                            Thread.Sleep(100);
                            ret = myStream.Read(buffer, 0, ReceiveBufferSize);
                            myFile.Write(buffer, 0, ret);
                            SumReceived = SumReceived + ret;
                            // The progress text uses whole kilobytes: 20 000 bytes received show
                            // as "19 KB".
                            PanelT.label_transmisja.Text = "Pobieranie: " +
                                (SumReceived / 1024).ToString() + " KB";
                            PanelT.label_transmisja.Refresh();
                            // The zero-length read has already been passed to Write above, which
                            // writes nothing. It marks the normal end of the data.
                            if (ret == 0)
                            {
                                retryCount = Zalvolia.Parametry.TransmisjaTimeout;
                                break;
                            }
                        }
                        catch
                        {
                            // A read or write error closes the connection and the file, marks an
                            // I/O failure and waits a second. It then returns to the outer loop,
                            // which reopens the file and reconnects while retries remain.
                            myStream.Close();
                            myTcpCli.Close();
                            myFile.Close();
                            IOexception = true;
                            Thread.Sleep(1000);
                            retryCount++;
                            break;
                        }
                    }
                    // Only a clean end of data leaves the outer loop here. After an error, ret
                    // still holds the last read size and the loop tries again.
                    if (ret == 0)
                    {
                        retryCount = Zalvolia.Parametry.TransmisjaTimeout;
                        break; //from while
                    }
                }
                // Any of these objects may already be closed by the error path, so each Close is
                // guarded on its own.
                try { myStream.Close(); }
                catch { }
                try { myTcpCli.Close(); }
                catch { }
                try { myFile.Close(); }
                catch { }
            }
            catch
            {
                // Reached when a connect fails or the handshake runs out of retries. myTcpCli is
                // checked for null because the first connection may never have been made.
                IOexception = true;
                try { myStream.Close(); }
                catch { }
                if (myTcpCli != null) { myTcpCli.Close(); }
                try { myFile.Close(); }
                catch { }
            }
			
            // If the last attempt ended in an I/O error, or no connection or handshake succeeded,
            // the file is deleted so that it can never be imported as if it were complete.
            if (IOexception)
            {
                try
                {
                    File.Delete(NazwaPliku);
                }
                catch
                {
                }
                GC.Collect();
                return !IOexception;
            }
            if (File.Exists(NazwaPliku))
            {
                IOexception = false;
            }
            GC.Collect();
            return !IOexception;
        }
		
        private void button6_Click(object sender, System.EventArgs e)
        {
        }

        #endregion

    #endregion
		
    #region import danych

        /// <summary>
        /// Wczytuje plik towarów do bazy danych
        /// </summary>
        /// <param name="nazwa_pliku">Nazwa pliku do importu.</param>
        /// <param name="KasujBaze">True - przed wczytaniem czyszczona jest baza.</param>
        /// <returns></returns>
        private int WczytajTowary(String nazwa_pliku,bool KasujBaze)
        {
            String separator=Parametry.SeparatorTowary;
            // "[TAB]" is how a tab separator is stored in the settings. Only separator[0] is used
            // for splitting, so a longer separator is cut to its first character.
            if(separator=="[TAB]") { separator="\t"; }
            int IleRekordowWsumie=0;
            int IleRekordowWczytane=0;
            int IleRekordowBledne=0;
            int IleRekordowDup=0;
            String line="";
            int count=0;
            int indexUpd=0;

            PanelT.progressBar1.Visible=false;
            PanelT.label_import.Visible=false;
            PanelT.label_transmisja.Text="Trwa konwersja...";
            PanelT.label_transmisja.Visible=true;
            PanelT.Show();
            PanelT.progressBar1.Value=0;
            PanelT.Refresh();
            //wyliczenie pozycji
            line="";
            count=0;
            // This counting pass uses the reader's default encoding. Only line breaks matter for
            // the count.
            StreamReader reader=new StreamReader(nazwa_pliku);
            while((line=reader.ReadLine())!=null)
            {
                count++;
            }
            reader.Close();
            PanelT.progressBar1.Minimum=0;
            PanelT.progressBar1.Maximum=count;
            PanelT.progressBar1.Visible=PanelT.label_import.Visible=true;
            // IleRekordowWczytane holds the line count for percentages. The inserted count is kept
            // separately in IleRekordowWsumie.
            IleRekordowWczytane=count;
            IleRekordowWsumie=0;
            IleRekordowDup=0;
            IleRekordowBledne=0;
            count=0;
            StreamReader file1=null;
            try
            {
                // Code page 1250 is tried first and 1252 only if creating the first reader throws.
                file1=new StreamReader(nazwa_pliku,Encoding.GetEncoding(1250));
            }
            catch
            { }
            if(file1==null)
            {
                try
                {
                    file1=new StreamReader(nazwa_pliku,Encoding.GetEncoding(1252));
                }
                catch
                { }
            }
            if(file1==null)
            {
                MessageBox.Show("Błąd odczytu pliku z danymi!");
                return -1;
            }
            // The delete only runs when KasujBaze is set, so an import can either replace the
            // whole table or add to it. A failed delete is ignored and the rows are still
            // inserted.
            SqlCeCommand cmd=new SqlCeCommand("Delete FROM towary",Zalvolia.Program.ConnectionCE);
            SqlCeCommand cmdSelect=Zalvolia.Program.ConnectionCE.CreateCommand();
            cmdSelect.CommandText="towary";
            cmdSelect.CommandType=CommandType.TableDirect;
            SqlCeResultSet rs=cmdSelect.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable);
            SqlCeUpdatableRecord rec=rs.CreateRecord();
            // The table is opened as an updatable result set in TableDirect mode, and one reusable
            // record is filled and inserted for each line.
            if(KasujBaze)
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                { }
            }
            cmd.Dispose();
            // Letters and their fields: b barcode, s symbol, n name, c and C prices, m stock, o
            // description, g and G prices in hundredths, r location. Case matters, and only the
            // first occurrence of each letter counts.
            int indexBarcode=Parametry.FormatTowary.IndexOf('b');
            int indexSymbol=Parametry.FormatTowary.IndexOf('s');
            int indexNazwa=Parametry.FormatTowary.IndexOf('n');
            int indexCena1=Parametry.FormatTowary.IndexOf('c');
            int indexCena2=Parametry.FormatTowary.IndexOf('C');
            int indexStanob=Parametry.FormatTowary.IndexOf('m');
            int indexOpis=Parametry.FormatTowary.IndexOf('o');
            int indexCena1B=Parametry.FormatTowary.IndexOf('g');
            int indexCena2B=Parametry.FormatTowary.IndexOf('G');
            int indexLocation=Parametry.FormatTowary.IndexOf('r');
            // A plain price column wins over its hundredths form. With both 'c' and 'g' present,
            // 'g' is ignored.
            if(indexCena1!=-1) { indexCena1B=-1; }
            if(indexCena2!=-1) { indexCena2B=-1; }
        
            // A single TowarClass is reused for every line and reset with Clear, so fields missing
            // from a line keep whatever Clear leaves in them.
            TowarClass TR=new TowarClass();
            indexUpd=IleRekordowWczytane/100;
            if(indexUpd==0) { indexUpd=1; }
            while((line=file1.ReadLine())!=null)
            {
                indexUpd--;
                count++;
                if(indexUpd==0)
                {
                    indexUpd=IleRekordowWczytane/100;
                    if(indexUpd==0) { indexUpd=1; }
                    ((Zalvolia.Okna.PanTran) PanelT).progressBar1.Value=count;
                    ((Zalvolia.Okna.PanTran) PanelT).progressBar1.Refresh();
                    ((Zalvolia.Okna.PanTran) PanelT).label_import.Text=String.Concat((int)(decimal.Divide(count,IleRekordowWczytane) * 100)," %");
                    ((Zalvolia.Okna.PanTran) PanelT).label_import.Refresh();
                }
                // Blank lines still count towards the progress above but produce no record.
                if(line!="")
                {
                    String[] result=line.Split(separator[0]);
                    if(result!=null && result.Length>0)
                    {
                        TR.Clear();
                        // Reading a column past the end of a short line throws, and that exception
                        // is swallowed, so the field keeps its cleared value.
                        if(indexBarcode!=-1)
                        {
                            try
                            {
                                TR.Barcode=result[indexBarcode]; 
                            }
                            catch
                            { }
                        }
                        if(indexNazwa!=-1)
                        {
                            try
                            {
                                TR.Nazwa=result[indexNazwa]; 
                            }
                            catch
                            { }
                        }
                        if(indexSymbol!=-1)
                        {
                            try
                            {
                                TR.Symbol=result[indexSymbol];
                            }
                            catch
                            { }
                        }
                        if(indexOpis!=-1)
                        {
                            try
                            {
                                TR.Opis=result[indexOpis];
                            }
                            catch
                            { }
                        }
                        if(indexCena1!=-1)
                        {
                            try
                            {
                                // Decimal values are parsed twice if needed: first with commas
                                // turned into dots, then with dots turned into commas. "2,49" is
                                // therefore read on a device whose culture uses either separator.
                                TR.Cena1=decimal.Parse(result[indexCena1].Replace(",","."));
                            }
                            catch
                            {
                                try
                                {
                                    TR.Cena1=decimal.Parse(result[indexCena1].Replace(".",","));
                                }
                                catch{}
                            }
                        }
                        if(indexCena2!=-1)
                        {
                            try
                            {
                                TR.Cena2=decimal.Parse(result[indexCena2].Replace(",","."));
                            }
                            catch
                            {
                                try
                                {
                                    TR.Cena2=decimal.Parse(result[indexCena2].Replace(".",","));
                                }
                                catch{}
                            }
                        }
                        if(indexCena1B!=-1)
                        {
                            try
                            {
                                // Hundredths form: "249" becomes 249 / 100 = 2.49.
                                TR.Cena1=decimal.Parse(result[indexCena1B].Replace(",","."));
                                TR.Cena1=TR.Cena1/100;
                            }
                            catch
                            {
                                try
                                {
                                    TR.Cena1=decimal.Parse(result[indexCena1B].Replace(".",","));
                                    TR.Cena1=TR.Cena1/100;
                                }
                                catch{}
                            }
                        }
                        if(indexCena2B!=-1)
                        {
                            try
                            {
                                TR.Cena2=decimal.Parse(result[indexCena2B].Replace(",","."));
                                TR.Cena2=TR.Cena2/100;
                            }
                            catch
                            {
                                try
                                {
                                    TR.Cena2=decimal.Parse(result[indexCena2B].Replace(".",","));
                                    TR.Cena2=TR.Cena2/100;
                                }
                                catch{}
                            }
                        }
                        if(indexStanob!=-1)
                        {
                            try
                            {
                                TR.Stan=decimal.Parse(result[indexStanob].Replace(",","."));
                            }
                            catch
                            {
                                try
                                {
                                    TR.Stan=decimal.Parse(result[indexStanob].Replace(".",","));
                                }
                                catch{}
                            }
                        }
                        if(indexLocation!=-1)
                        {
                            try
                            {
                                try
                                {
                                    TR.Lokalizacja=result[indexLocation]; 
                                }
                                catch
                                { }
                            }
                            catch(Exception)
                            {
                                throw;
                            }
                        }
                        // Quotes and trailing spaces are stripped only from barcode, name and
                        // symbol. Description and location are stored as they were read.
                        TR.Barcode=TR.Barcode.Replace("\"","");
                        TR.Nazwa=TR.Nazwa.Replace("\"","");
                        TR.Symbol=TR.Symbol.Replace("\"","");
                        TR.Barcode=TR.Barcode.TrimEnd(' ');
                        TR.Nazwa=TR.Nazwa.TrimEnd(' ');
                        TR.Symbol=TR.Symbol.TrimEnd(' ');
                        // An over-long barcode rejects the whole line. Name, symbol and
                        // description are truncated instead, to 60, 30 and 30 characters.
                        if(TR.Barcode.Length>30)
                        {
                            IleRekordowBledne++;
                        }
                        else
                        {
                            if(TR.Nazwa.Length>60)
                            {
                                TR.Nazwa=TR.Nazwa.Substring(0,60);
                            }
                            if(TR.Symbol.Length>30)
                            {
                                TR.Symbol=TR.Symbol.Substring(0,30);
                            }
                            if(TR.Opis.Length>30)
                            {
                                TR.Opis=TR.Opis.Substring(0,30);
                            }

                            // Fields are set by ordinal in the towary table's column order, from 1
                            // to 9. Ordinal 0 is not set here.
                            rec.SetString(1,TR.Barcode);
                            rec.SetString(2,TR.Nazwa);
                            rec.SetDecimal(3,TR.Stan);
                            rec.SetDecimal(4,TR.Cena1);
                            rec.SetDecimal(5,TR.Cena2);
                            rec.SetString(6,TR.Symbol);
                            rec.SetString(7,TR.Opis);
                            rec.SetString(8,TR.Lokalizacja);
                            rec.SetBoolean(9,TR.Nowy);
                            try
                            {
                                // Each line is inserted on its own, so a failed row does not stop
                                // the import.
                                rs.Insert(rec);
                                IleRekordowWsumie++;
                            }
                            catch(SqlCeException err)
                            {
                                // The code counts native error 25016 as a skipped duplicate and
                                // any other SQL CE error as a rejected row. Exceptions of other
                                // types are not caught here.
                                if(err.NativeError==25016)
                                {
                                    IleRekordowDup++;
                                }
                                else
                                {
                                    IleRekordowBledne++;
                                }
                            }                
                        }
                    }
                }
            }
            file1.Close();

            ((Zalvolia.Okna.PanTran) PanelT).Visible=false;

            // The warning only appears when something was skipped. The return value counts
            // successful inserts only.
            if(IleRekordowBledne>0 || IleRekordowDup>0)
            {
                String i1="W czasie importu wystąpiły błędy:\n";
                if(IleRekordowBledne>0) { i1+="Odrzucone rekordy:"+IleRekordowBledne.ToString()+"\n"; }
                if(IleRekordowDup>0) { i1+="Pominięte duplikaty:"+IleRekordowDup.ToString()+"\n"; }
                MessageBox.Show(i1);
            }
            return IleRekordowWsumie;
        }

        /// <summary>
        /// Importuje plik kontrahentów do bazy danych kolektora.
        /// </summary>
        /// <param name="nazwa_pliku">Ścieżka dostępu do pliku z danymi.</param>
        /// <param name="KasujBaze">True - czyści wcześniejszą bazę przed importem.</param>
        /// <returns>Liczba zaimportowanych rekordów.</returns>
        private int WczytajKontrahenci(String nazwa_pliku,bool KasujBaze)
        {
            String SeparatorKontrahentow=Zalvolia.Parametry.SeparatorKontrahenci;
            if(SeparatorKontrahentow=="[TAB]") { SeparatorKontrahentow="\t"; }
            int IleRekordowWsumie=0;
            int IleRekordowWczytane=0;
            int IleRekordowBledne=0;
            int IleRekordowDup=0;
            String wiersz;
            PanelT.progressBar1.Visible=false;
            PanelT.label_import.Visible=false;
            PanelT.label_transmisja.Text="Wczytywanie kontrahentów...";
            PanelT.label_transmisja.Visible=true;
            PanelT.Show();
            PanelT.progressBar1.Value=0;
            PanelT.Refresh();
            //wyliczenie pozycji
            wiersz="";
            int count=0;
            StreamReader reader=new StreamReader(nazwa_pliku);
            while((wiersz=reader.ReadLine())!=null)
            {
                count++;
            }
            reader.Close();
            PanelT.progressBar1.Minimum=0;
            PanelT.progressBar1.Maximum=count;
            PanelT.progressBar1.Visible=PanelT.label_import.Visible=true;
            IleRekordowWczytane=count;
            IleRekordowWsumie=0;
            IleRekordowDup=0;
            IleRekordowBledne=0;
            count=0;
            StreamReader file1=null;
            try
            {
                file1=new StreamReader(nazwa_pliku,Encoding.GetEncoding(1250));
            }
            catch
            { }
            if(file1==null)
            {
                try
                {
                    file1=new StreamReader(nazwa_pliku,Encoding.GetEncoding(1252));
                }
                catch
                { }
            }
            if(file1==null)
            {
                MessageBox.Show("Błąd odczytu pliku z danymi!");
                return -1;
            }
            SqlCeCommand cmd=new SqlCeCommand("Delete FROM kontrahenci",Zalvolia.Program.ConnectionCE);
            SqlCeCommand cmdSelect=Zalvolia.Program.ConnectionCE.CreateCommand();
            cmdSelect.CommandText="kontrahenci";
            cmdSelect.CommandType=CommandType.TableDirect;
            SqlCeResultSet rs=cmdSelect.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable);
            SqlCeUpdatableRecord rec=rs.CreateRecord();
            if(KasujBaze)
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch
                { }
            }
            cmd.Dispose();
            int indexid=Zalvolia.Parametry.FormatKontrahenci.IndexOf('z');
            int indexnazwa=Zalvolia.Parametry.FormatKontrahenci.IndexOf('q');
            int indexnip=Zalvolia.Parametry.FormatKontrahenci.IndexOf('x');
            int indexadres=Zalvolia.Parametry.FormatKontrahenci.IndexOf('y');
        
            while((wiersz=file1.ReadLine())!=null)
            {
                count++;
                if(wiersz!="")
                {
                    String[] result=wiersz.Split(SeparatorKontrahentow[0]);
                    if(result!=null && result.Length>0)
                    {
                        // A new object is created for each line, unlike the goods import, which
                        // reuses one.
                        KontrahentClass k=new KontrahentClass();
                        if(indexid!=-1)
                        {
                            try
                            {
                                k.Id_Kontrahenta=result[indexid];
                            }
                            catch
                            { }
                        }
                        if(indexnazwa!=-1)
                        {
                            try
                            {
                                k.Nazwa=result[indexnazwa];
                            }
                            catch
                            { }
                        }
                        if(indexnip!=-1)
                        {
                            try
                            {
                                k.Nip=result[indexnip];
                            }
                            catch
                            { }
                        }
                        if(indexadres!=-1)
                        {
                            try
                            {
                                k.Adres=result[indexadres];
                            }
                            catch
                            { }
                        }
                        k.Nazwa=k.Nazwa.TrimEnd(' ');
                        k.Id_Kontrahenta=k.Id_Kontrahenta.TrimEnd(' ');
                        k.Nip=k.Nip.TrimEnd(' ');
                        k.Adres=k.Adres.TrimEnd(' ');

                        // These checks end the line with continue, before the progress update
                        // further down, so a rejected line that falls on a multiple of 10 skips
                        // that refresh.
                        if(k.Id_Kontrahenta=="")
                        {
                            IleRekordowBledne++;
                            continue;
                        }
                        if(k.Nazwa=="")
                        {
                            IleRekordowBledne++;
                            continue;
                        }
                        if(k.Id_Kontrahenta.Length>50)
                        {
                            IleRekordowBledne++;
                            continue;
                        }
                        if(k.Nazwa.Length>50)
                        {
                            k.Nazwa=k.Nazwa.Substring(0,50);
                        }
                        if(k.Adres.Length>50)
                        {
                            k.Adres=k.Adres.Substring(0,50);
                        }
                        if(k.Nip.Length>20)
                        {
                            k.Nip=k.Nip.Substring(0,20);
                        }
                        // Ordinals 0 to 3 follow the kontrahenci column order: id, name, address,
                        // tax number.
                        rec.SetString(0,k.Id_Kontrahenta);
                        rec.SetString(1,k.Nazwa);
                        rec.SetString(2,k.Adres);
                        rec.SetString(3,k.Nip);
                        try
                        {
                            rs.Insert(rec);
                            IleRekordowWsumie++;
                        }
                        catch(SqlCeException err)
                        {
                            if(err.NativeError==25016)
                            {
                                IleRekordowDup++;
                            }
                            else
                            {
                                IleRekordowBledne++;
                            }
                        }                
                        // Progress is refreshed every 10th line. For a 37-line file that gives 27
                        // %, 54 % and 81 %, and the panel is hidden right after, without a 100 %
                        // step.
                        if(count % 10==0)
                        {
                            PanelT.progressBar1.Value=count;
                            PanelT.progressBar1.Refresh();
                            PanelT.label_import.Text=String.Concat((int)(decimal.Divide(count,IleRekordowWczytane) * 100)," %");
                            PanelT.label_import.Refresh();
                            Application.DoEvents();
                        }
                    }
                }
            }
            file1.Close();
            PanelT.Visible=false;
            if(IleRekordowBledne>0 || IleRekordowDup>0)
            {
                // Rejected rows and duplicates are shown as one combined number here.
                MessageBox.Show("W czasie importu wystąpiły błędy:\nOdrzucone rekordy:"+(IleRekordowBledne+IleRekordowDup));
            }
            return IleRekordowWsumie;
        }

        /// <summary>
        /// Loads picking documents from a file in two passes. The first pass inserts one dokumenty
        /// row for each distinct document number and counts the item lines. The second pass rewinds
        /// the file and adds each line as an item of its document. result.result becomes true only
        /// after the second pass has finished. A failed header insert stops the import with result
        /// false, and headers already inserted are kept.
        /// </summary>
        private StrWynikWczDok WczytajDokumentyKompletacja(String nazwa_pliku)
        {
            StrWynikWczDok result;
            result=new StrWynikWczDok();
            result.IleDokumentow=0;
            result.IlePozycji=0;
            result.result=false;
            result.IleDokumentowWczytane=0;
            result.IlePozycjiWczytane=0;
            // Without a 'd' column there is no way to group lines into documents, so the method
            // returns the zeroed result before the overlay is shown.
            int IndexNrDokumentu=Zalvolia.Parametry.FormatKompletIn.IndexOf('d');
            if(IndexNrDokumentu==-1) { return result; }
            int indexBarcode=Zalvolia.Parametry.FormatKompletIn.IndexOf('b');
            int indexSymbol=Zalvolia.Parametry.FormatKompletIn.IndexOf('s');
            int indexNazwa=Zalvolia.Parametry.FormatKompletIn.IndexOf('n');
            int indexCena=Zalvolia.Parametry.FormatKompletIn.IndexOf('c');
            int indexIlosc=Zalvolia.Parametry.FormatKompletIn.IndexOf('I');
            int indexP1=Zalvolia.Parametry.FormatKompletIn.IndexOf('1');
            int indexP2=Zalvolia.Parametry.FormatKompletIn.IndexOf('2');
            int indexOpis=Zalvolia.Parametry.FormatKompletIn.IndexOf('o');
            int indexLp=Zalvolia.Parametry.FormatKompletIn.IndexOf('l');
            int indexNazwaKontrahenta=Zalvolia.Parametry.FormatKompletIn.IndexOf('q');
            int indexNipKontrahenta=Zalvolia.Parametry.FormatKompletIn.IndexOf('x');
            int indexAdresKontrahenta=Zalvolia.Parametry.FormatKompletIn.IndexOf('y');
            int indexIdKontrahenta=Zalvolia.Parametry.FormatKompletIn.IndexOf('z');
            int indexCenaBrutto=Zalvolia.Parametry.FormatKompletIn.IndexOf('g');
            int indexLocation=Zalvolia.Parametry.FormatKompletIn.IndexOf('r');
            // Letters in FormatKompletIn are case-sensitive: 'I' (upper-case i) is the quantity
            // and 'l' (lower-case L) is the line number. 'g' is a price in hundredths and is used
            // only when 'c' is absent.
            if(indexCena!=-1) { indexCenaBrutto=-1; }
            string separator=Zalvolia.Parametry.SeparatorKompletIn;
            if(separator=="[TAB]") { separator="\t"; }
            PanelT.progressBar1.Visible=false;
            PanelT.label_import.Visible=false;
            PanelT.label_transmisja.Text="Wczytywanie dokumentów...";
            PanelT.label_transmisja.Visible=true;
            PanelT.Show();
            PanelT.progressBar1.Value=0;
            PanelT.Refresh();
            String wiersz="";
            int LineCount=0;
            PanelT.progressBar1.Minimum=0;
            PanelT.progressBar1.Visible=PanelT.label_import.Visible=true;
            StreamReader file1=null;
            try
            {
                file1=new StreamReader(nazwa_pliku,Encoding.GetEncoding(1250));
            }
            catch
            { }
            if(file1==null)
            {
                try
                {
                    file1=new StreamReader(nazwa_pliku,Encoding.GetEncoding(1252));
                }
                catch
                { }
            }
            if(file1==null)
            {
                MessageBox.Show("Błąd odczytu pliku z danymi!");
                return result;
            }
            // Keeps the numbers already seen in this file, so each document gets exactly one
            // header however many lines it has.
            List<string> documents=new List<string>();
            while((wiersz=file1.ReadLine())!=null)
            {
                String [] splitArray=wiersz.Split(separator[0]);
                String nrdok="";
                try
                {
                    nrdok=splitArray[IndexNrDokumentu];
                }
                catch
                { }
                // Lines with no document number, including blank lines, are ignored in both
                // passes.
                if(nrdok=="") 
                { 
                    continue; 
                }
                // Each first occurrence creates the header, and the contractor fields are read
                // from that line only.
                if(documents.IndexOf(nrdok)==-1) 
                { 
                    documents.Add(nrdok);
                    DokumentClass d=new DokumentClass();
                    d.NrDokumentu=nrdok;
                    d.Kompletacja=true;
                    d.TypDokumentu="";
                    // A new nr_auto is taken as the current maximum plus one for each header. If
                    // the maximum is 41, the first document gets 42 and the next query, which now
                    // sees 42, gives 43. On an empty table the parse fails and NrAuto keeps its
                    // starting value from DokumentClass before the increment.
                    SqlCeCommand sqlcommand=new SqlCeCommand("SELECT MAX(nr_auto) FROM dokumenty",Zalvolia.Program.ConnectionCE);
                    try
                    {
                        d.NrAuto=int.Parse(sqlcommand.ExecuteScalar().ToString());
                    }
                    catch
                    { }
                    sqlcommand.Dispose();
                    d.NrAuto++;
                    // A column missing from the line throws inside the try and is skipped, so the
                    // header keeps that field's default.
                    if (indexNazwaKontrahenta != -1 && indexNazwaKontrahenta <= splitArray.Length)
                    {
                        try
                        {
                            d.NazwaKontrahenta = splitArray[indexNazwaKontrahenta];
                        }
                        catch
                        { }
                    }
                    if (indexIdKontrahenta != -1 && indexIdKontrahenta <= splitArray.Length)
                    {
                        try
                        {
                            d.IdKontrahenta = splitArray[indexIdKontrahenta];
                        }
                        catch
                        { }
                    }
                    if (indexAdresKontrahenta != -1 && indexAdresKontrahenta <= splitArray.Length)
                    {
                        try
                        {
                            d.AdresKontrahenta = splitArray[indexAdresKontrahenta];
                        }
                        catch
                        { }
                    }
                    if (indexNipKontrahenta != -1 && indexNipKontrahenta <= splitArray.Length)
                    {
                        try
                        {
                            d.NipKontrahenta = splitArray[indexNipKontrahenta];
                        }
                        catch
                        { }
                    }
                    // The header is stored with the device's current date and kompletacja = 1. The
                    // values go in as parameters.
                    SqlCeCommand SqlComand = new SqlCeCommand("INSERT INTO dokumenty(numer,typ,data,nazwa_kontrahenta,id_kontrahenta,kompletacja,nr_auto,adres_kontrahenta,nip_kontrahenta) " +
                                                                                    "VALUES (@numer,@typ,GETDATE(),@nazwa_kontrahenta,@id_kontrahenta,1,@nr_auto,@adres_kontrahenta,@nip_kontrahenta)", Zalvolia.Program.ConnectionCE);
                    SqlComand.Parameters.AddWithValue("@numer", d.NrDokumentu);
                    SqlComand.Parameters.AddWithValue("@typ", d.TypDokumentu);
                    SqlComand.Parameters.AddWithValue("@nazwa_kontrahenta", d.NazwaKontrahenta);
                    SqlComand.Parameters.AddWithValue("@id_kontrahenta", d.IdKontrahenta);
                    SqlComand.Parameters.AddWithValue("@nr_auto", d.NrAuto);
                    SqlComand.Parameters.AddWithValue("@adres_kontrahenta", d.AdresKontrahenta);
                    SqlComand.Parameters.AddWithValue("@nip_kontrahenta", d.NipKontrahenta);
                    try
                    {
                        SqlComand.ExecuteNonQuery();
                        SqlComand.Dispose();
                        result.IleDokumentowWczytane++;
                    }
                    catch
                    {
                        // A header insert failure aborts the whole import.
                        SqlComand.Dispose();
                        file1.Close();
                        return result;
                    }
                }
                // IlePozycji counts every line that has a document number, the header line
                // included. It is the denominator for progress in the second pass.
                result.IlePozycji++;
            }
            // The maximum is set only now, because the line count is known only after the first
            // pass.
            PanelT.progressBar1.Maximum=result.IlePozycji;
            if(documents.Count==0)
            {
                file1.Close();
                return result;
            }
            result.IleDokumentow=documents.Count;
            // Rewinds the underlying stream so the same reader can read the file again from the
            // start.
            file1.BaseStream.Position=0;
            //załadowanie dokumentów do bazy
            PozycjaClass pk=new PozycjaClass();
            DokumentClass doc=new DokumentClass();
            while((wiersz=file1.ReadLine())!=null)
            {
                if(wiersz=="") { continue; }
                string[] splitArray=wiersz.Split(separator[0]);
                if(splitArray==null || splitArray.Length==0)
                {
                    continue;
                }
                String nrdok="";
                try
                {
                    nrdok=splitArray[IndexNrDokumentu];
                }
                catch
                { }
                if(nrdok=="") { continue; }
                // Only lines with a document number are counted, as in the first pass.
                LineCount++;
                // The document is reloaded from the database by number only when the number
                // changes. Consecutive lines of one document reuse the loaded object.
                if(doc.NrDokumentu!=nrdok)
                {
                    doc.WczytajZBazy(nrdok);
                }
                // A fresh item object is created for each line, so nothing carries over from the
                // previous line.
                pk=new PozycjaClass();
				
                if(indexBarcode!=-1 && indexBarcode<=splitArray.Length)
                {
                    try
                    {
                        pk.Barcode=splitArray[indexBarcode];
                    }
                    catch
                    { }
                }
                if(indexNazwa!=-1 && indexNazwa<=splitArray.Length)
                {
                    try
                    {
                        pk.Nazwa=splitArray[indexNazwa];
                    }
                    catch
                    { }
                }
                if(indexSymbol!=-1 && indexSymbol<=splitArray.Length)
                {
                    try
                    {
                        pk.Symbol=splitArray[indexSymbol];
                    }
                    catch
                    { }
                }
                if(indexOpis!=-1 && indexOpis<=splitArray.Length)
                {
                    try
                    {
                        pk.Opis=splitArray[indexOpis];
                    }
                    catch
                    { }
                }
                // A Lp value that does not parse as an integer leaves Lp at the default from
                // PozycjaClass.
                if(indexLp!=-1)
                {
                    try
                    {
                        pk.Lp=int.Parse(splitArray[indexLp]);
                    }
                    catch
                    { }
                }
                if(indexCena!=-1 && indexCena<=splitArray.Length)
                {
                    try
                    {
                        pk.Cena=decimal.Parse(splitArray[indexCena].Replace(",","."));
                    }
                    catch
                    {
                        try
                        {
                            pk.Cena=decimal.Parse(splitArray[indexCena].Replace(".",","));
                        }
                        catch
                        { }
                    }
                }
                // Hundredths form, as in the goods import: "1250" gives 12.50.
                if(indexCenaBrutto!=-1 && indexCenaBrutto<=splitArray.Length)
                {
                    try
                    {
                        pk.Cena=decimal.Parse(splitArray[indexCenaBrutto].Replace(",","."));
                        pk.Cena=pk.Cena/100;
                    }
                    catch
                    {
                        try
                        {
                            pk.Cena=decimal.Parse(splitArray[indexCenaBrutto].Replace(".",","));
                            pk.Cena=pk.Cena/100;
                        }
                        catch
                        { }
                    }
                }
                if(indexIlosc!=-1 && indexIlosc<=splitArray.Length)
                {
                    try
                    {
                        pk.IloscKompletacja=decimal.Parse(splitArray[indexIlosc].Replace(",","."));
                    }
                    catch
                    {
                        try
                        {
                            pk.IloscKompletacja=decimal.Parse(splitArray[indexIlosc].Replace(".",","));
                        }
                        catch
                        { }
                    }
                }
                if(indexLocation!=-1 && indexLocation<=splitArray.Length)
                {
                    try
                    {
                        pk.Lokalizacja=splitArray[indexLocation];
                    }
                    catch
                    { }
                }
                // Only the quantity to pick is taken from the file. The document and counted
                // quantities start at zero.
                pk.IloscNaDokumencie=0;
                pk.Ilosc=0;
                if(indexP1!=-1 && indexP1<=splitArray.Length)
                {
                    try
                    {
                        pk.Pole01=splitArray[indexP1];
                    }
                    catch
                    { }
                }
                if(indexP2!=-1 && indexP2<=splitArray.Length)
                {
                    try
                    {
                        pk.Pole02=splitArray[indexP2];
                    }
                    catch
                    { }
                }
                // Links the item to the header loaded above, which was inserted in the first pass.
                pk.IdDokumentu=doc.IdDokumentu;
                try
                {			
                    // Items rejected by DodajPozycjeKompletacja, and any that throw, are left out
                    // of IlePozycjiWczytane without stopping the loop.
                    if(doc.DodajPozycjeKompletacja(pk))
                    {
                        result.IlePozycjiWczytane++;
                    }
                }
                catch
                { }

                if(LineCount % 10==0)
                {
                    PanelT.progressBar1.Value=LineCount;
                    PanelT.progressBar1.Refresh();
                    PanelT.label_import.Text=String.Concat((int)(decimal.Divide(LineCount,result.IlePozycji) * 100)," %");
                    PanelT.label_import.Refresh();
                    Application.DoEvents();
                }
            }
            file1.Close();
            PanelT.Visible=false;
            result.result=true;
            return result;
        }
    #endregion

    #region eksport danych
        /// <summary>
        /// Shows the import buttons. Only one of the two panels is visible at a time.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            panelImport.Visible=true;
            panelExport.Visible=false;
            labelResult.Text="";
        }

        /// <summary>
        /// Shows the export buttons. This button is disabled while SQL is selected, so exports only
        /// use Host or FTP.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            panelExport.Visible=true;
            panelImport.Visible=false;
            labelResult.Text="";
        }

        private void button14_Click(object sender, System.EventArgs e)
        {
            Close();
        }
		
        /// <summary>
        /// Downloads the goods file using the selected transport and then replaces the whole towary
        /// table from it. Every transport writes to ApplicationPath\towary.txt, the path
        /// WczytajTowary reads. The import is refused early if no FormatTowary is set, because the
        /// parser would find no columns.
        /// </summary>
        private void buttonPobierzTowary_Click(object sender, System.EventArgs e)
        {
            if(Pending) { return; }
            Pending=true;
            if(Parametry.FormatTowary=="")
            {
                MessageBox.Show("Nie zdefiniowano formatu dla funkcji importu towarów\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.",
                                "Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                Pending=false;
                return;
            }
            Boolean result=false;
            string nazwapliku="";
            // Only one of the three radio ifs runs, because the buttons form one group.
            if(radioButton1.Checked)
            {
                result=GetFileFromPC(Program.ApplicationPath + @"\towary.txt");
            }
            if(radioButton2.Checked)
            {
                // With FTPSNameMethod 0 the fixed configured name is required. Any other value
                // leaves the name empty, so GetFileFromFTP asks the user to pick a file.
                if(Parametry.FTPSNameMethod==0)
                {
                    if(Parametry.FTPSourceFileName=="")
                    {
                        MessageBox.Show("Nie określono nazwy pliku źródłowego przy transmisji FTP.");
                        Pending=false;
                        return;
                    }
                    nazwapliku=Parametry.FTPSourceFileName;
                }
                // The FTP call is wrapped here, so exceptions that GetFileFromFTP does not handle
                // become an ordinary download failure.
                try
                {
                    result=GetFileFromFTP(nazwapliku,Program.ApplicationPath + @"\towary.txt");
                }
                catch
                {
                    result=false;
                }
            }
            if(radioButton3.Checked)
            {
                if(Parametry.SQL_Server=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Należy podać adres serwera SQL");
                }
                // Missing user, password, database or query each stop the action before a
                // connection is attempted.
                if(Parametry.SQL_User=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Należy podać nazwę użytkownika SQL Server");
                    Pending=false;
                    return;
                }
                if(Parametry.SQL_Password=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Należy podać hasło użytkownika SQL Server");
                    Pending=false;
                    return;
                }
                if(Parametry.SQL_Database=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Należy podać nazwę bazy danych.");
                    Pending=false;
                    return;
                }
                if(Parametry.SQLQUERY_Towary=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Nie zdefiniowano zapytania SQL pobierającego towary.");
                    Pending=false;
                    return;
                }
                // The file name passed here also selects the query and separator inside
                // GetSqlQueryToFile, and the file is written to the same ApplicationPath location.
                result=GetSqlQueryToFile("towary.txt");
            }
            Cursor.Current=Cursors.Default;
            Application.DoEvents();
            Cursor.Hide();
            // A failed download stops before the import, so the table is only cleared when there
            // is a file to read.
            if(!result)
            {
                PanelT.Hide();
                panelImport.Hide();
                Pending=false;
                MessageBox.Show("Błąd przy próbie pobrania danych","Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                return;
            }
            int licznik=0;
            // true clears the table first. The label then shows the number of inserted rows, or -1
            // if the file could not be opened.
            licznik=WczytajTowary(Program.ApplicationPath + @"\towary.txt",true);
            PanelT.Hide();
            panelImport.Hide();
            labelResult.Text="Zaimportowane rekordy: " + licznik.ToString();
            Pending=false;
        }
		
        /// <summary>
        /// Same flow as the goods import but for contractors, using FTPSourceFileName2 and
        /// kontrahenci.txt. The FTP call here is not wrapped in a try.
        /// </summary>
        private void buttonPobierzKontrahenci_Click(object sender, System.EventArgs e)
        {
            if(Pending) { return; }
            Pending=true;
            if(Parametry.FormatKontrahenci=="")
            {
                MessageBox.Show("Nie zdefiniowano formatu dla funkcji importu kontrahentów\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.",
                                "Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                Pending=false;
                return;
            }
            Boolean result=false;
            string nazwapliku="";
            if(radioButton1.Checked)
            {
                result=GetFileFromPC(Program.ApplicationPath + @"\kontrahenci.txt");
            }
            if(radioButton2.Checked)
            {
                if(Parametry.FTPSNameMethod==0)
                {
                    if(Parametry.FTPSourceFileName2=="")
                    {
                        MessageBox.Show("Nie określono nazwy pliku źródłowego przy transmisji FTP.");
                        Pending=false;
                        return;
                    }
                    nazwapliku=Parametry.FTPSourceFileName2;
                }
                result=GetFileFromFTP(nazwapliku,Program.ApplicationPath + @"\kontrahenci.txt");
            }
            if(radioButton3.Checked)
            {
                if(Parametry.SQL_Server=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Należy podać adres serwera SQL");
                }
                if(Parametry.SQL_User=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Należy podać nazwę użytkownika SQL Server");
                    Pending=false;
                    return;
                }
                if(Parametry.SQL_Password=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Należy podać hasło użytkownika SQL Server");
                    Pending=false;
                    return;
                }
                if(Parametry.SQL_Database=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Należy podać nazwę bazy danych");
                    Pending=false;
                    return;
                }
                if(Parametry.SQLQUERY_Kontrahenci=="")
                {
                    Cursor.Current=Cursors.Default;
                    Application.DoEvents();
                    Cursor.Hide();
                    MessageBox.Show("Nie zdefiniowano zapytania SQL pobierającego kontrahentów.");
                    Pending=false;
                    return;
                }
                // Uses the contractor query and SeparatorKontrahenci, chosen by this file name.
                result=GetSqlQueryToFile("kontrahenci.txt");
            }
            Cursor.Current=Cursors.Default;
            Application.DoEvents();
            Cursor.Hide();
            if(!result)
            {
                PanelT.Hide();
                panelImport.Hide();
                Pending=false;
                MessageBox.Show("Błąd przy próbie pobrania danych","Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                return;
            }
            int licznik=0;
            licznik=WczytajKontrahenci(Program.ApplicationPath + @"\kontrahenci.txt",true);
            PanelT.Hide();
            panelImport.Hide();
            labelResult.Text="Zaimportowane rekordy: " + licznik.ToString();
            Pending=false;
        }
		
        /// <summary>
        /// Downloads and loads picking documents. Existing documents are not deleted first, so each
        /// run adds headers and items to what is already there.
        /// </summary>
        private void buttonPobierzDokumenty_Click(object sender, System.EventArgs e)
        {
            GC.Collect();
            if(Pending) { return; }
            Pending=true;
            if(Parametry.FormatKompletIn=="")
            {
                MessageBox.Show("Nie zdefiniowano formatu dla funkcji importu dokumentów do kompletacji.\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.",
                                "Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                Pending=false;
                return;
            }
            Boolean result=false;
            string nazwapliku="";
            if(radioButton1.Checked)
            {
                result=GetFileFromPC(Program.ApplicationPath + @"\dokompletacji.txt");
            }
            if(radioButton2.Checked)
            {
                if(Parametry.FTPSNameMethod==0)
                {
                    if(Parametry.FTPSourceFileName3=="")
                    {
                        MessageBox.Show("Nie określono nazwy pliku źródłowego przy transmisji FTP.");
                        Pending=false;
                        return;
                    }
                    nazwapliku=Parametry.FTPSourceFileName3;
                }
                result=GetFileFromFTP(nazwapliku,Program.ApplicationPath + @"\dokompletacji.txt");
            }
            // SQL has no document query, so this transport is turned away with a message.
            if(radioButton3.Checked)
            {
                Cursor.Current=Cursors.Default;
                Application.DoEvents();
                Cursor.Hide();
                MessageBox.Show("Pobieranie dokumentów z serwera SQL nie jest zaimplementowane w tej wersji programu.");
                Pending=false;
                return;
            }
            Cursor.Current=Cursors.Default;
            Application.DoEvents();
            Cursor.Hide();
            if(!result)
            {
                PanelT.Hide();
                panelImport.Hide();
                Pending=false;
                MessageBox.Show("Błąd przy próbie pobrania danych","Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                return;
            }
            StrWynikWczDok licznik=new StrWynikWczDok();
            // The dialog reports the inserted headers and items. It does not report whether
            // result.result came back true.
            licznik=WczytajDokumentyKompletacja(Program.ApplicationPath + @"\dokompletacji.txt");
            PanelT.Hide();
            panelImport.Hide();
            Pending=false;
            MessageBox.Show("Dokumenty: " + licznik.IleDokumentowWczytane.ToString() + "    Pozycje: " + licznik.IlePozycjiWczytane.ToString(),"Komunikat");
        }
		
        /// <summary>
        /// Exports every non-picking document and sends the file to the PC or the FTP server. It
        /// can then delete the sent documents from the device.
        /// </summary>
        private void buttonWyslijDokumenty_Click(object sender, System.EventArgs e)
        {
            if(Pending) { return; }
            // The EDI setting refuses the export before Pending is set, so there is nothing to
            // reset.
            if(Parametry.FormatDokumentyEDI)
            {
                MessageBox.Show("Zdefiniowano format dokumentów EDI PC Market. Możliwe jest wysłanie dokumentu  "+
                                "tylko z listy dokumentów.","Komunikat",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                return;
            }
            Pending=true;
            if(Parametry.FormatDokumenty=="")
            {
                MessageBox.Show("Nie zdefiniowano formatu dla funkcji eksportu dokumentów\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.",
                                "Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                Pending=false;
                return;
            }
            string nazwa_pliku=Program.ApplicationPath + @"\dokumenty.txt";
            string nazwapliku=Parametry.FTPResultFileName;
            PanelT.label_transmisja.Text="";
            PanelT.label_import.Text="Trwa przygotowywanie danych...";
            PanelT.progressBar1.Value=0;
            PanelT.Visible=true;
            PanelT.Show();
            PanelT.Refresh();
            Application.DoEvents();
            // Common writes the file. BrakDanych (no data) and other failures stop the send before
            // any connection is made.
            enumRezultatZapisu result=new Common().ZapiszDokumenytDoPlikuWszystkie(nazwa_pliku,enumWysylaneDokumenty.WszystkieBezKompletacji);
            if(result!=enumRezultatZapisu.Powodzenie)
            {
                PanelT.Hide();
                if(result==enumRezultatZapisu.BrakDanych)
                {
                    MessageBox.Show("Brak danych do wyeksportowania.");
                }
                else
                {
                    MessageBox.Show("Błąd przy próbie wyeksportowania danych.");
                }
                Pending=false;
                return;
            }
            enumTransmissionErrorCode res=enumTransmissionErrorCode.Unknown;
            Boolean respFTP=false;
            // SendToPC gets PanelT's controls to show its progress and radioButton4 to choose USB
            // or WiFi. Any other selection goes to FTP, because the export panel cannot be reached
            // while SQL is selected.
            if(radioButton1.Checked)
            {
                res=new Common().SendToPC(nazwa_pliku,((Zalvolia.Okna.PanTran) PanelT).panel1,((Zalvolia.Okna.PanTran) PanelT).label_transmisja,((Zalvolia.Okna.PanTran) PanelT).label_import,((Zalvolia.Okna.PanTran) PanelT).progressBar1,radioButton4.Checked);
            }
            else
            {
                // The remote name is either the fixed FTPResultFileName or "dokumenty" followed by
                // the current date and time as yyyyMMdd_HHmm, so two exports in the same minute
                // get the same name.
                if(Parametry.FTPRNameMethod==0)
                {
                    if(Parametry.FTPResultFileName=="")
                    {
                        MessageBox.Show("Nie określono nazwy pliku wynikowego przy transmisji FTP.");
                        PanelT.Hide();
                        Pending=false;
                        return;
                    }
                    nazwapliku=Parametry.FTPResultFileName;
                    respFTP=(new Common().SendToFTP(nazwa_pliku,nazwapliku,PanelT.panel1,PanelT.label_transmisja,PanelT.progressBar1));
                }
                else
                {
                    DateTime d=DateTime.Now;
                    nazwapliku="dokumenty"+d.ToString("yyyyMMdd_HHmm")+".txt";
                    respFTP=(new Common().SendToFTP(nazwa_pliku,nazwapliku,PanelT.panel1,PanelT.label_transmisja,PanelT.progressBar1));
                }
            }

            // respFTP is never set on the Host path, so the overlay is hidden here after every
            // Host send as well as after a failed FTP send.
            if(!respFTP)
            {
                PanelT.Hide();
            }
            // Success means either a Success code from SendToPC or true from SendToFTP.
            if(res==enumTransmissionErrorCode.Success || respFTP==true)
            {
                // When deletion is turned on and confirmed, or not asked about, every document
                // with kompletacja = 0 is removed through Common.UsunDokument.
                if(Parametry.DeleteAfterTransmission)
                {
                    if(Parametry.AskBeforeDelete)
                    {
                        if(MessageBox.Show("Dokumenty zostały przesłane.\nCzy chcesz usunąć dokumenty?","Ostrzeżenie",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1)!=DialogResult.Yes)
                        {
                            PanelT.Hide();
                            Pending=false;
                            return;
                        }
                    }
                    //Kasujemy dokumenty...
                    SqlCeCommand sqlcom=new SqlCeCommand("SELECT id_dokumentu FROM dokumenty WHERE kompletacja=0",Zalvolia.Program.ConnectionCE);
                    SqlCeDataReader reader=sqlcom.ExecuteReader();
                    while(reader.Read())
                    {
                        new Common().UsunDokument(reader.GetInt32(0));
                    }
                    reader.Close();
                    reader.Dispose();
                    sqlcom.Dispose();
                }
            }
            else if(res!=enumTransmissionErrorCode.Unknown)
            {
                // Only SendToPC error codes reach this message. An FTP failure leaves res at
                // Unknown and shows nothing here.
                String komunikat_bledu="";
                komunikat_bledu=new Common().KomunikatBleduTransmisji(res);
                if(komunikat_bledu!="")
                {
                    MessageBox.Show(komunikat_bledu,"Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                }
            }
            PanelT.Hide();
            Pending=false;
        }
		
        /// <summary>
        /// Exports the goods table and sends it. Nothing is deleted afterwards. Exceptions from
        /// either send are swallowed, which leaves res at Unknown or respFTP false.
        /// </summary>
        private void buttonWyslijTowary_Click(object sender, System.EventArgs e)
        {
            if(Pending) { return; }
            Pending=true;
            if(Parametry.FormatTowary=="")
            {
                MessageBox.Show("Nie zdefiniowano formatu dla funkcji eksportu towarów\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.",
                                "Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                Pending=false;
                return;
            }
            string nazwa_pliku=Program.ApplicationPath + @"\towaryexpt.txt";
            string nazwapliku=Parametry.FTPResultFileName;
            PanelT.label_transmisja.Text="";
            PanelT.label_import.Text="Trwa przygotowywanie danych...";
            PanelT.progressBar1.Value=0;
            PanelT.Visible=true;
            PanelT.Show();
            PanelT.Refresh();
            Application.DoEvents();
            // The goods are written to towaryexpt.txt, a different file from the towary.txt used
            // by the import.
            enumRezultatZapisu result=new Common().ZapiszTowaryDoPlikuDataReader(nazwa_pliku,false);
            if(result!=enumRezultatZapisu.Powodzenie)
            {
                if(result==enumRezultatZapisu.BrakDanych)
                {
                    MessageBox.Show("Brak danych do wyeksportowania.");
                }
                else
                {
                    MessageBox.Show("Błąd przy próbie wyeksportowania danych.");
                }
                PanelT.Hide();
                Pending=false;
                return;
            }
            enumTransmissionErrorCode res=enumTransmissionErrorCode.Unknown;
            Boolean respFTP=false;
            if(radioButton1.Checked)
            {
                try
                {
                    res=new Common().SendToPC(nazwa_pliku,((Zalvolia.Okna.PanTran) PanelT).panel1,((Zalvolia.Okna.PanTran) PanelT).label_transmisja,((Zalvolia.Okna.PanTran) PanelT).label_import,((Zalvolia.Okna.PanTran) PanelT).progressBar1,radioButton4.Checked);
                }
                catch
                { }
            }
            else
            { 
                try
                {
                    if(Parametry.FTPRNameMethod==0)
                    {
                        if(Parametry.FTPResultFileName=="")
                        {
                            MessageBox.Show("Nie określono nazwy pliku wynikowego przy transmisji FTP.");
                            PanelT.Hide();
                            Pending=false;
                            return;
                        }
                        nazwapliku=Parametry.FTPResultFileName;
                        respFTP=(new Common().SendToFTP(nazwa_pliku,nazwapliku,PanelT.panel1,PanelT.label_transmisja,PanelT.progressBar1));
                    }
                    else
                    {
                        DateTime d=DateTime.Now;
                        nazwapliku="towary"+d.ToString("yyyyMMdd_HHmm")+".txt";
                        respFTP=(new Common().SendToFTP(nazwa_pliku,nazwapliku,PanelT.panel1,PanelT.label_transmisja,PanelT.progressBar1));
                    }
                }
                catch
                { }
                if(!respFTP)
                {
                    PanelT.Hide();
                }
            }
            // A message is shown only for SendToPC codes other than Success and Unknown. A
            // successful FTP send and a failed one end the same way here.
            switch(res)
            {
                case (enumTransmissionErrorCode.Success):
                {
                    break;
                }
                case (enumTransmissionErrorCode.Unknown):
                {
                    break;
                }
                default:
                {
                    String komunikat_bledu="";
                    komunikat_bledu=new Common().KomunikatBleduTransmisji(res);
                    if(komunikat_bledu!="")
                    {
                        MessageBox.Show(komunikat_bledu,"Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                    }
                    break;
                }
            }
            PanelT.Hide();
            Pending=false;
        }
		
        /// <summary>
        /// Same flow as the goods export, applied to contractors through kontrahenciexp.txt, but
        /// with no try around the send calls.
        /// </summary>
        private void buttonWyslijKontrahenci_Click(object sender, System.EventArgs e)
        {
            if(Pending) { return; }
            Pending=true;
            if(Parametry.FormatKontrahenci=="")
            {
                MessageBox.Show("Nie zdefiniowano formatu dla funkcji eksportu kontrahentów."+
                                "\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.","Błąd",
                                MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                Pending=false;
                return;
            }
            string nazwa_pliku=Program.ApplicationPath + @"\kontrahenciexp.txt";
            string nazwapliku=Parametry.FTPResultFileName;
            PanelT.label_transmisja.Text="";
            PanelT.label_import.Text="Trwa przygotowywanie danych...";
            PanelT.progressBar1.Value=0;
            PanelT.Visible=true;
            PanelT.Show();
            PanelT.Refresh();
            Application.DoEvents();
            enumRezultatZapisu result=new Common().ZapiszKontrahenciDoPlikuDataReader(nazwa_pliku,false);
            if(result!=enumRezultatZapisu.Powodzenie)
            {
                if(result==enumRezultatZapisu.BrakDanych)
                {
                    MessageBox.Show("Brak danych do wyeksportowania.");
                }
                else
                {
                    MessageBox.Show("Błąd przy próbie wyeksportowania danych.");
                }
                PanelT.Hide();
                Pending=false;
                return;
            }
            enumTransmissionErrorCode res=enumTransmissionErrorCode.Unknown;
            Boolean respFTP=false;
            if(radioButton1.Checked)
            {
                res=new Common().SendToPC(nazwa_pliku,PanelT.panel1,
                                          PanelT.label_transmisja,PanelT.label_import,PanelT.progressBar1,radioButton4.Checked);
            }
            else
            {
                if(Parametry.FTPRNameMethod==0)
                {
                    if(Parametry.FTPResultFileName=="")
                    {
                        MessageBox.Show("Nie określono nazwy pliku wynikowego przy transmisji FTP.");
                        PanelT.Hide();
                        Pending=false;
                        return;
                    }
                    nazwapliku=Parametry.FTPResultFileName;
                    respFTP=(new Common().SendToFTP(nazwa_pliku,nazwapliku,PanelT.panel1,PanelT.label_transmisja,PanelT.progressBar1));
                }
                else
                {
                    DateTime d=DateTime.Now;
                    nazwapliku="kontrahenci"+d.ToString("yyyyMMdd_HHmm")+".txt";
                    respFTP=(new Common().SendToFTP(nazwa_pliku,nazwapliku,PanelT.panel1,PanelT.label_transmisja,PanelT.progressBar1));
                }
            }

            if(!respFTP)
            {
                PanelT.Hide();
            }
            switch(res)
            {
                case (enumTransmissionErrorCode.Success):
                {
                    break;
                }
                case (enumTransmissionErrorCode.Unknown):
                {
                    break;
                }
                default:
                {
                    String komunikat_bledu="";
                    komunikat_bledu=new Zalvolia.Common().KomunikatBleduTransmisji(res);
                    if(komunikat_bledu!="")
                    {
                        MessageBox.Show(komunikat_bledu,"Błąd",
                                        MessageBoxButtons.OK,MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button1);
                    }
                    break;
                }
            }
            PanelT.Hide();
            Pending=false;
        }
		
        /// <summary>
        /// Exports the picking documents through the same dokumenty.txt path as the document
        /// export. It can then delete every document with kompletacja = 1.
        /// </summary>
        private void buttonWyslijDokKompletacja_Click(object sender, System.EventArgs e)
        {
            if(Pending) { return; }
            Pending=true;
            // FormatKompletOut is checked here, while the file itself is written by Common.
            if(Parametry.FormatKompletOut=="")
            {
                MessageBox.Show("Nie zdefiniowano formatu dla funkcji eksportu dokumentów z kompletacji.\nPrzejdź do konfiguracji kolektora i ustaw właściwy format.",
                                "Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                Pending=false;
                return;
            }
            string nazwa_pliku=Program.ApplicationPath + @"\dokumenty.txt";
            string nazwapliku=Parametry.FTPResultFileName;
            PanelT.label_transmisja.Text="";
            PanelT.label_import.Text="Trwa przygotowywanie danych...";
            PanelT.progressBar1.Value=0;
            PanelT.Visible=true;
            PanelT.Show();
            PanelT.Refresh();
            Application.DoEvents();
            // The Kompletacja selection limits the file to picking documents.
            enumRezultatZapisu result=new Common().ZapiszDokumenytDoPlikuWszystkie(nazwa_pliku,enumWysylaneDokumenty.Kompletacja);
            if(result!=enumRezultatZapisu.Powodzenie)
            {
                if(result==enumRezultatZapisu.BrakDanych)
                {
                    MessageBox.Show("Brak danych do wyeksportowania.");
                }
                else
                {
                    MessageBox.Show("Błąd przy próbie wyeksportowania danych.");
                }
                PanelT.Hide();
                Pending=false;
                return;
            }
            enumTransmissionErrorCode res=enumTransmissionErrorCode.Unknown;
            Boolean respFTP=false;
            if(radioButton1.Checked)
            {
                res=new Common().SendToPC(nazwa_pliku,PanelT.panel1,PanelT.label_transmisja,
                                          PanelT.label_import,PanelT.progressBar1,radioButton4.Checked);
            }
            else
            {
                if(Parametry.FTPRNameMethod==0)
                {
                    if(Parametry.FTPResultFileName=="")
                    {
                        MessageBox.Show("Nie określono nazwy pliku wynikowego przy transmisji FTP.");
                        PanelT.Hide();
                        Pending=false;
                        return;
                    }
                    nazwapliku=Parametry.FTPResultFileName;
                    respFTP=(new Common().SendToFTP(nazwa_pliku,nazwapliku,PanelT.panel1,PanelT.label_transmisja,PanelT.progressBar1));
                }
                else
                {
                    DateTime d=DateTime.Now;
                    nazwapliku="dokumenty"+d.ToString("yyyyMMdd_HHmm")+".txt";
                    respFTP=(new Common().SendToFTP(nazwa_pliku,nazwapliku,PanelT.panel1,PanelT.label_transmisja,PanelT.progressBar1));
                }
            }
            if(!respFTP)
            {
                PanelT.Hide();
            }
            if(res==enumTransmissionErrorCode.Success || respFTP==true)
            {
                if(Parametry.DeleteAfterTransmission)
                {
                    if(Parametry.AskBeforeDelete)
                    {
                        if(MessageBox.Show("Dokumenty zostały przesłane.\nCzy chcesz usunąć dokumenty?","Ostrzeżenie",
                                           MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1)!=DialogResult.Yes)
                        {
                            PanelT.Hide();
                            Pending=false;
                            return;
                        }
                    }
                    //Kasujemy dokumenty...
                    SqlCeCommand sqlcom=new SqlCeCommand("SELECT id_dokumentu FROM dokumenty WHERE kompletacja=1",Zalvolia.Program.ConnectionCE);
                    // The deletion matches the group that was exported: picking documents, where
                    // kompletacja is 1.
                    SqlCeDataReader reader=sqlcom.ExecuteReader();
                    while(reader.Read())
                    {
                        new Common().UsunDokument(reader.GetInt32(0));
                    }
                    reader.Close();
                    reader.Dispose();
                    sqlcom.Dispose();
                }
            }
            else if(res!=enumTransmissionErrorCode.Unknown)
            {
                String komunikat_bledu="";
                komunikat_bledu=new Common().KomunikatBleduTransmisji(res);
                if(komunikat_bledu!="")
                {
                    MessageBox.Show(komunikat_bledu,"Błąd",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
                }
            }
            PanelT.Hide();
            Pending=false;
        }

    #endregion
		
        /// <summary>
        /// While SQL is selected, export is disabled and its panel hidden, because the SQL path
        /// only downloads goods and contractors. Import stays available.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButton3.Checked)
            {
                button2.Enabled=false;
                panelExport.Visible=false;
            }
            else
            {
                button2.Enabled=true;
            }
            panel1.Enabled=radioButton1.Checked;
        }
		
        /// <summary>
        /// Runs the configured goods or contractor query on SQL Server and writes each row as one
        /// separated line to ApplicationPath\file. It returns true only if at least one row was
        /// written, so a query that returns no rows counts as a failed download. Only a
        /// SqlException from Open is caught and reported.
        /// </summary>
        private Boolean GetSqlQueryToFile(String file)
        {
            Boolean result=false;
            SqlConnection Conn=null;
            labelResult.Text="";
            this.Refresh();
            Cursor.Current=Cursors.WaitCursor;
            Cursor.Show();
            labelResult.Text="Łączenie z serwerem SQL...\n";
            labelResult.Refresh();
            // The connection string is built from Parametry on each call, so setting changes take
            // effect without reopening the form.
            Conn=new SqlConnection(GetConnectionStringFromParams());
			
            try
            {
                Conn.Open();
            }
            catch(SqlException ex)
            {
                Cursor.Current=Cursors.Default;
                Cursor.Hide();
                MessageBox.Show("Połączenie nie powiodło się:\n" + ex.Message);
                labelResult.Text="";
                Conn.Dispose();
                return result;
            }
            int[] liczniki=new int[4];
            SqlCommand Cmd=new SqlCommand("",Conn); 
            String separator="";
            // The query must return its columns in the order given by FormatTowary or
            // FormatKontrahenci, because the importers find fields by those letter positions.
            if(file=="towary.txt") { Cmd.CommandText=Parametry.SQLQUERY_Towary; separator=Parametry.SeparatorTowary; }
            if(file=="kontrahenci.txt") { Cmd.CommandText=Parametry.SQLQUERY_Kontrahenci; separator=Parametry.SeparatorKontrahenci; }
            if(separator=="[TAB]") { separator="\t"; }
            StreamWriter sw=null;
            // The file is written in code page 1250, or 1252 if creating the first writer throws.
            // This matches the order the importers try when reading it back.
            try
            {
                sw=new StreamWriter(Program.ApplicationPath+@"\" + file,false,Encoding.GetEncoding(1250));
            }
            catch
            {
                try
                {
                    sw=new StreamWriter(Program.ApplicationPath+@"\" + file,false,Encoding.GetEncoding(1252));
                }
                catch
                {}
            }
            if(sw==null)
            {
                if(Conn!=null && Conn.State==ConnectionState.Open)
                {
                    Conn.Close();
                    Conn.Dispose();
                }
                return result;
            }
            SqlDataReader reader=null;
            try
            { 
                reader=Cmd.ExecuteReader();
                string line="";
                while(reader.Read())
                {
                    line="";
                    try
                    {
                        // Each column is followed by the separator except the last. A row (12,
                        // "Milk", NULL) with ";" becomes "12;Milk;".
                        for(int d=0;d<reader.FieldCount;d++)
                        {
                            if(d<reader.FieldCount-1)
                            {
							
                                // Column values are joined with their default text form, so a NULL
                                // becomes an empty field and decimals follow the device culture.
                                // "[TAB]" was turned into a tab above, as the importers read it.
                                line=line+reader[d]+separator;
                            }
                            else
                            {
                                line=line+reader[d];
                            }
                        }
                        sw.WriteLine(line);
                        // liczniki[0] counts written rows and also decides the return value. The
                        // label is refreshed every 100 rows.
                        liczniki[0]++;
                        if(liczniki[0] % 100==0)
                        {
                            labelResult.Text="Pobrane rekordy:"+liczniki[0].ToString();
                            labelResult.Refresh();
                        }
                    }
                    catch
                    {
                        // A row that fails to convert is skipped. The loop stops only when the
                        // connection is no longer open.
                        if(Conn.State!=ConnectionState.Open)
                        {
                            break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // The final count is shown even after an error, because the rows already written stay
            // in the file.
            labelResult.Text="Pobrane rekordy:"+liczniki[0].ToString();
            labelResult.Refresh();
            try
            {
                reader.Close();
            }
            catch { }
            Cmd.Dispose();
            try
            {
                sw.Close();
            }
            catch { }
            // Zero rows, whether from an empty result or a failure before the first row, makes the
            // caller report a download error and skip the import.
            if(liczniki[0]>0)
            {
                result=true;
            }
            if(Conn!=null && Conn.State==ConnectionState.Open)
            {
                Conn.Close();
                Conn.Dispose();
            }
            GC.Collect();
            return result;
        }
		
        #region zaznaczanie radiobuttonow
        /// <summary>
        /// Both transport handlers keep the USB/WiFi group usable only while Host is selected.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
        {
            panel1.Enabled=radioButton1.Checked;
        }
		
        /// <summary>
        /// Also runs when Transmisja_Load sets the default transport.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
        {
            panel1.Enabled=radioButton1.Checked;
        }
        #endregion
    }
}
