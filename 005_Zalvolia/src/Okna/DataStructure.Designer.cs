namespace Zalvolia.Okna
{
    partial class DataStructure
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.buttonDodaj = new System.Windows.Forms.Button();
            this.buttonUsun = new System.Windows.Forms.Button();
            this.buttonWGore = new System.Windows.Forms.Button();
            this.buttonWDol = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.contextMenuTowary = new System.Windows.Forms.ContextMenu();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem66 = new System.Windows.Forms.MenuItem();
            this.menuItem61 = new System.Windows.Forms.MenuItem();
            this.menuItem83 = new System.Windows.Forms.MenuItem();
            this.menuItem84 = new System.Windows.Forms.MenuItem();
            this.menuItem88 = new System.Windows.Forms.MenuItem();
            this.contextMenuDokumenty = new System.Windows.Forms.ContextMenu();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuItem60 = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem22 = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.menuItem21 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem82 = new System.Windows.Forms.MenuItem();
            this.menuItem87 = new System.Windows.Forms.MenuItem();
            this.menuItem56 = new System.Windows.Forms.MenuItem();
            this.menuItem55 = new System.Windows.Forms.MenuItem();
            this.menuItem57 = new System.Windows.Forms.MenuItem();
            this.menuItem58 = new System.Windows.Forms.MenuItem();
            this.menuItem59 = new System.Windows.Forms.MenuItem();
            this.menuItem54 = new System.Windows.Forms.MenuItem();
            this.menuItem63 = new System.Windows.Forms.MenuItem();
            this.menuItem31 = new System.Windows.Forms.MenuItem();
            this.menuItemPCMarket = new System.Windows.Forms.MenuItem();
            this.contextMenuKompletacjaIn = new System.Windows.Forms.ContextMenu();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.menuItem26 = new System.Windows.Forms.MenuItem();
            this.menuItem27 = new System.Windows.Forms.MenuItem();
            this.menuItem62 = new System.Windows.Forms.MenuItem();
            this.menuItem34 = new System.Windows.Forms.MenuItem();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.menuItem36 = new System.Windows.Forms.MenuItem();
            this.menuItem29 = new System.Windows.Forms.MenuItem();
            this.menuItem30 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem32 = new System.Windows.Forms.MenuItem();
            this.menuItem33 = new System.Windows.Forms.MenuItem();
            this.menuItem23 = new System.Windows.Forms.MenuItem();
            this.menuItem86 = new System.Windows.Forms.MenuItem();
            this.menuItem71 = new System.Windows.Forms.MenuItem();
            this.menuItem72 = new System.Windows.Forms.MenuItem();
            this.menuItem73 = new System.Windows.Forms.MenuItem();
            this.menuItem74 = new System.Windows.Forms.MenuItem();
            this.menuItem75 = new System.Windows.Forms.MenuItem();
            this.menuItem68 = new System.Windows.Forms.MenuItem();
            this.menuItem67 = new System.Windows.Forms.MenuItem();
            this.contextMenuKompletacjaOut = new System.Windows.Forms.ContextMenu();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.menuItem35 = new System.Windows.Forms.MenuItem();
            this.menuItem37 = new System.Windows.Forms.MenuItem();
            this.menuItem47 = new System.Windows.Forms.MenuItem();
            this.menuItem38 = new System.Windows.Forms.MenuItem();
            this.menuItem39 = new System.Windows.Forms.MenuItem();
            this.menuItem40 = new System.Windows.Forms.MenuItem();
            this.menuItem41 = new System.Windows.Forms.MenuItem();
            this.menuItem42 = new System.Windows.Forms.MenuItem();
            this.menuItem43 = new System.Windows.Forms.MenuItem();
            this.menuItem44 = new System.Windows.Forms.MenuItem();
            this.menuItem45 = new System.Windows.Forms.MenuItem();
            this.menuItem46 = new System.Windows.Forms.MenuItem();
            this.menuItem81 = new System.Windows.Forms.MenuItem();
            this.menuItem85 = new System.Windows.Forms.MenuItem();
            this.menuItem89 = new System.Windows.Forms.MenuItem();
            this.menuItem76 = new System.Windows.Forms.MenuItem();
            this.menuItem77 = new System.Windows.Forms.MenuItem();
            this.menuItem78 = new System.Windows.Forms.MenuItem();
            this.menuItem79 = new System.Windows.Forms.MenuItem();
            this.menuItem80 = new System.Windows.Forms.MenuItem();
            this.menuItem69 = new System.Windows.Forms.MenuItem();
            this.menuItem70 = new System.Windows.Forms.MenuItem();
            this.contextMenuKontrahenci = new System.Windows.Forms.ContextMenu();
            this.menuItem53 = new System.Windows.Forms.MenuItem();
            this.menuItem52 = new System.Windows.Forms.MenuItem();
            this.menuItem48 = new System.Windows.Forms.MenuItem();
            this.menuItem49 = new System.Windows.Forms.MenuItem();
            this.menuItem50 = new System.Windows.Forms.MenuItem();
            this.menuItem51 = new System.Windows.Forms.MenuItem();
            this.menuItem65 = new System.Windows.Forms.MenuItem();
            this.menuItem64 = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.button3 = new System.Windows.Forms.Button();
            this.panel_sql = new System.Windows.Forms.Panel();
            this.button_testsql = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.menuItem90 = new System.Windows.Forms.MenuItem();
            this.panel_sql.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.Location = new System.Drawing.Point(71, 1);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(160, 130);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(164, 285);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 34);
            this.button1.TabIndex = 1;
            this.button1.Text = "Zapisz";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.BackColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(4, 285);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 34);
            this.button2.TabIndex = 2;
            this.button2.Text = "Anuluj";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox1.Items.Add(";");
            this.comboBox1.Items.Add(",");
            this.comboBox1.Items.Add("[TAB]");
            this.comboBox1.Location = new System.Drawing.Point(1, 136);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(64, 23);
            this.comboBox1.TabIndex = 3;
            // 
            // buttonDodaj
            // 
            this.buttonDodaj.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDodaj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonDodaj.Location = new System.Drawing.Point(2, 1);
            this.buttonDodaj.Name = "buttonDodaj";
            this.buttonDodaj.Size = new System.Drawing.Size(66, 26);
            this.buttonDodaj.TabIndex = 6;
            this.buttonDodaj.Text = "Dodaj";
            this.buttonDodaj.Click += new System.EventHandler(this.buttonDodaj_Click);
            // 
            // buttonUsun
            // 
            this.buttonUsun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonUsun.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonUsun.Location = new System.Drawing.Point(2, 29);
            this.buttonUsun.Name = "buttonUsun";
            this.buttonUsun.Size = new System.Drawing.Size(66, 26);
            this.buttonUsun.TabIndex = 7;
            this.buttonUsun.Text = "Usuń";
            this.buttonUsun.Click += new System.EventHandler(this.buttonUsun_Click);
            // 
            // buttonWGore
            // 
            this.buttonWGore.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWGore.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonWGore.Location = new System.Drawing.Point(2, 57);
            this.buttonWGore.Name = "buttonWGore";
            this.buttonWGore.Size = new System.Drawing.Size(66, 26);
            this.buttonWGore.TabIndex = 8;
            this.buttonWGore.Text = "Wyżej";
            this.buttonWGore.Click += new System.EventHandler(this.buttonWGore_Click);
            // 
            // buttonWDol
            // 
            this.buttonWDol.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonWDol.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.buttonWDol.Location = new System.Drawing.Point(2, 85);
            this.buttonWDol.Name = "buttonWDol";
            this.buttonWDol.Size = new System.Drawing.Size(66, 26);
            this.buttonWDol.TabIndex = 9;
            this.buttonWDol.Text = "Niżej";
            this.buttonWDol.Click += new System.EventHandler(this.buttonWDol_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(-1, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.Text = "Separator pól";
            // 
            // contextMenuTowary
            // 
            this.contextMenuTowary.MenuItems.Add(this.menuItem8);
            this.contextMenuTowary.MenuItems.Add(this.menuItem9);
            this.contextMenuTowary.MenuItems.Add(this.menuItem2);
            this.contextMenuTowary.MenuItems.Add(this.menuItem1);
            this.contextMenuTowary.MenuItems.Add(this.menuItem3);
            this.contextMenuTowary.MenuItems.Add(this.menuItem4);
            this.contextMenuTowary.MenuItems.Add(this.menuItem11);
            this.contextMenuTowary.MenuItems.Add(this.menuItem12);
            this.contextMenuTowary.MenuItems.Add(this.menuItem5);
            this.contextMenuTowary.MenuItems.Add(this.menuItem66);
            this.contextMenuTowary.MenuItems.Add(this.menuItem61);
            this.contextMenuTowary.MenuItems.Add(this.menuItem83);
            this.contextMenuTowary.MenuItems.Add(this.menuItem84);
            this.contextMenuTowary.MenuItems.Add(this.menuItem88);
            // 
            // menuItem8
            // 
            this.menuItem8.Enabled = false;
            this.menuItem8.Text = "DODAJ POLE";
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Kod kreskowy";
            this.menuItem2.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Symbol";
            this.menuItem1.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Nazwa";
            this.menuItem3.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Cena";
            this.menuItem4.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "Cena 2";
            this.menuItem11.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem12
            // 
            this.menuItem12.Text = "Stan";
            this.menuItem12.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "Opis";
            this.menuItem5.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem66
            // 
            this.menuItem66.Text = "-";
            // 
            // menuItem61
            // 
            this.menuItem61.Text = "Pole puste";
            this.menuItem61.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem83
            // 
            this.menuItem83.Text = "Cena w groszach";
            this.menuItem83.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem84
            // 
            this.menuItem84.Text = "Cena 2 w groszach";
            this.menuItem84.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem88
            // 
            this.menuItem88.Text = "Lokalizacja";
            this.menuItem88.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // contextMenuDokumenty
            // 
            this.contextMenuDokumenty.MenuItems.Add(this.menuItem14);
            this.contextMenuDokumenty.MenuItems.Add(this.menuItem15);
            this.contextMenuDokumenty.MenuItems.Add(this.menuItem13);
            this.contextMenuDokumenty.MenuItems.Add(this.menuItem60);
            this.contextMenuDokumenty.MenuItems.Add(this.menuItem56);
            this.contextMenuDokumenty.MenuItems.Add(this.menuItem54);
            this.contextMenuDokumenty.MenuItems.Add(this.menuItem63);
            this.contextMenuDokumenty.MenuItems.Add(this.menuItem31);
            this.contextMenuDokumenty.MenuItems.Add(this.menuItemPCMarket);
            // 
            // menuItem14
            // 
            this.menuItem14.Enabled = false;
            this.menuItem14.Text = "DODAJ POLE";
            // 
            // menuItem15
            // 
            this.menuItem15.Text = "Nr dokumentu";
            this.menuItem15.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem13
            // 
            this.menuItem13.Text = "Typ dokumentu";
            this.menuItem13.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem60
            // 
            this.menuItem60.MenuItems.Add(this.menuItem16);
            this.menuItem60.MenuItems.Add(this.menuItem6);
            this.menuItem60.MenuItems.Add(this.menuItem22);
            this.menuItem60.MenuItems.Add(this.menuItem17);
            this.menuItem60.MenuItems.Add(this.menuItem18);
            this.menuItem60.MenuItems.Add(this.menuItem19);
            this.menuItem60.MenuItems.Add(this.menuItem20);
            this.menuItem60.MenuItems.Add(this.menuItem21);
            this.menuItem60.MenuItems.Add(this.menuItem7);
            this.menuItem60.MenuItems.Add(this.menuItem82);
            this.menuItem60.MenuItems.Add(this.menuItem87);
            this.menuItem60.Text = "Pozycje";
            // 
            // menuItem16
            // 
            this.menuItem16.Text = "Kod kreskowy";
            this.menuItem16.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "Symbol";
            this.menuItem6.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem22
            // 
            this.menuItem22.Text = "Lp";
            this.menuItem22.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem17
            // 
            this.menuItem17.Text = "Nazwa";
            this.menuItem17.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem18
            // 
            this.menuItem18.Text = "Cena";
            this.menuItem18.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem19
            // 
            this.menuItem19.Text = "Ilość";
            this.menuItem19.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem20
            // 
            this.menuItem20.Text = "Pole01";
            this.menuItem20.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem21
            // 
            this.menuItem21.Text = "Pole02";
            this.menuItem21.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "Opis";
            this.menuItem7.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem82
            // 
            this.menuItem82.Text = "Cena w groszach";
            this.menuItem82.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem87
            // 
            this.menuItem87.Text = "Lokalizacja";
            this.menuItem87.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem56
            // 
            this.menuItem56.MenuItems.Add(this.menuItem55);
            this.menuItem56.MenuItems.Add(this.menuItem57);
            this.menuItem56.MenuItems.Add(this.menuItem58);
            this.menuItem56.MenuItems.Add(this.menuItem59);
            this.menuItem56.Text = "Kontrahent";
            // 
            // menuItem55
            // 
            this.menuItem55.Text = "ID";
            this.menuItem55.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem57
            // 
            this.menuItem57.Text = "Nazwa kontrahenta";
            this.menuItem57.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem58
            // 
            this.menuItem58.Text = "NIP";
            this.menuItem58.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem59
            // 
            this.menuItem59.Text = "Adres";
            this.menuItem59.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem54
            // 
            this.menuItem54.Text = "-";
            // 
            // menuItem63
            // 
            this.menuItem63.Text = "Pole puste";
            this.menuItem63.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem31
            // 
            this.menuItem31.Text = "-";
            // 
            // menuItemPCMarket
            // 
            this.menuItemPCMarket.Text = "EDI PC Market";
            this.menuItemPCMarket.Click += new System.EventHandler(this.menuItemPCMarket_Click);
            // 
            // contextMenuKompletacjaIn
            // 
            this.contextMenuKompletacjaIn.MenuItems.Add(this.menuItem25);
            this.contextMenuKompletacjaIn.MenuItems.Add(this.menuItem26);
            this.contextMenuKompletacjaIn.MenuItems.Add(this.menuItem27);
            this.contextMenuKompletacjaIn.MenuItems.Add(this.menuItem62);
            this.contextMenuKompletacjaIn.MenuItems.Add(this.menuItem71);
            this.contextMenuKompletacjaIn.MenuItems.Add(this.menuItem68);
            this.contextMenuKompletacjaIn.MenuItems.Add(this.menuItem67);
            // 
            // menuItem25
            // 
            this.menuItem25.Enabled = false;
            this.menuItem25.Text = "DODAJ POLE";
            // 
            // menuItem26
            // 
            this.menuItem26.Text = "-";
            // 
            // menuItem27
            // 
            this.menuItem27.Text = "Nr dokumentu";
            this.menuItem27.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem62
            // 
            this.menuItem62.MenuItems.Add(this.menuItem34);
            this.menuItem62.MenuItems.Add(this.menuItem28);
            this.menuItem62.MenuItems.Add(this.menuItem36);
            this.menuItem62.MenuItems.Add(this.menuItem29);
            this.menuItem62.MenuItems.Add(this.menuItem30);
            this.menuItem62.MenuItems.Add(this.menuItem10);
            this.menuItem62.MenuItems.Add(this.menuItem32);
            this.menuItem62.MenuItems.Add(this.menuItem33);
            this.menuItem62.MenuItems.Add(this.menuItem23);
            this.menuItem62.MenuItems.Add(this.menuItem86);
            this.menuItem62.MenuItems.Add(this.menuItem90);
            this.menuItem62.Text = "Pozycje";
            // 
            // menuItem34
            // 
            this.menuItem34.Text = "Lp";
            this.menuItem34.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem28
            // 
            this.menuItem28.Text = "Kod kreskowy";
            this.menuItem28.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem36
            // 
            this.menuItem36.Text = "Symbol";
            this.menuItem36.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem29
            // 
            this.menuItem29.Text = "Nazwa";
            this.menuItem29.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem30
            // 
            this.menuItem30.Text = "Cena";
            this.menuItem30.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "Ilość (do kompletacji)";
            this.menuItem10.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem32
            // 
            this.menuItem32.Text = "Pole01";
            this.menuItem32.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem33
            // 
            this.menuItem33.Text = "Pole02";
            this.menuItem33.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem23
            // 
            this.menuItem23.Text = "Opis";
            this.menuItem23.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem86
            // 
            this.menuItem86.Text = "Cena w groszach";
            this.menuItem86.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem71
            // 
            this.menuItem71.MenuItems.Add(this.menuItem72);
            this.menuItem71.MenuItems.Add(this.menuItem73);
            this.menuItem71.MenuItems.Add(this.menuItem74);
            this.menuItem71.MenuItems.Add(this.menuItem75);
            this.menuItem71.Text = "Kontrahent";
            // 
            // menuItem72
            // 
            this.menuItem72.Text = "ID";
            this.menuItem72.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem73
            // 
            this.menuItem73.Text = "Nazwa kontrahenta";
            this.menuItem73.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem74
            // 
            this.menuItem74.Text = "NIP";
            this.menuItem74.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem75
            // 
            this.menuItem75.Text = "Adres";
            this.menuItem75.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem68
            // 
            this.menuItem68.Text = "-";
            // 
            // menuItem67
            // 
            this.menuItem67.Text = "Pole puste";
            this.menuItem67.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // contextMenuKompletacjaOut
            // 
            this.contextMenuKompletacjaOut.MenuItems.Add(this.menuItem24);
            this.contextMenuKompletacjaOut.MenuItems.Add(this.menuItem35);
            this.contextMenuKompletacjaOut.MenuItems.Add(this.menuItem37);
            this.contextMenuKompletacjaOut.MenuItems.Add(this.menuItem47);
            this.contextMenuKompletacjaOut.MenuItems.Add(this.menuItem76);
            this.contextMenuKompletacjaOut.MenuItems.Add(this.menuItem69);
            this.contextMenuKompletacjaOut.MenuItems.Add(this.menuItem70);
            // 
            // menuItem24
            // 
            this.menuItem24.Enabled = false;
            this.menuItem24.Text = "DODAJ POLE";
            // 
            // menuItem35
            // 
            this.menuItem35.Text = "-";
            // 
            // menuItem37
            // 
            this.menuItem37.Text = "Nr dokumentu";
            this.menuItem37.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem47
            // 
            this.menuItem47.MenuItems.Add(this.menuItem38);
            this.menuItem47.MenuItems.Add(this.menuItem39);
            this.menuItem47.MenuItems.Add(this.menuItem40);
            this.menuItem47.MenuItems.Add(this.menuItem41);
            this.menuItem47.MenuItems.Add(this.menuItem42);
            this.menuItem47.MenuItems.Add(this.menuItem43);
            this.menuItem47.MenuItems.Add(this.menuItem44);
            this.menuItem47.MenuItems.Add(this.menuItem45);
            this.menuItem47.MenuItems.Add(this.menuItem46);
            this.menuItem47.MenuItems.Add(this.menuItem81);
            this.menuItem47.MenuItems.Add(this.menuItem85);
            this.menuItem47.MenuItems.Add(this.menuItem89);
            this.menuItem47.Text = "Pozycje";
            // 
            // menuItem38
            // 
            this.menuItem38.Text = "Lp";
            this.menuItem38.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem39
            // 
            this.menuItem39.Text = "Kod kreskowy";
            this.menuItem39.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem40
            // 
            this.menuItem40.Text = "Symbol";
            this.menuItem40.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem41
            // 
            this.menuItem41.Text = "Nazwa";
            this.menuItem41.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem42
            // 
            this.menuItem42.Text = "Cena";
            this.menuItem42.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem43
            // 
            this.menuItem43.Text = "Ilość (po kompletacji)";
            this.menuItem43.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem44
            // 
            this.menuItem44.Text = "Ilość (do kompletacji)";
            this.menuItem44.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem45
            // 
            this.menuItem45.Text = "Pole01";
            this.menuItem45.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem46
            // 
            this.menuItem46.Text = "Pole02";
            this.menuItem46.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem81
            // 
            this.menuItem81.Text = "Opis";
            this.menuItem81.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem85
            // 
            this.menuItem85.Text = "Cena w groszach";
            this.menuItem85.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem89
            // 
            this.menuItem89.Text = "Lokalizacja";
            this.menuItem89.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem76
            // 
            this.menuItem76.MenuItems.Add(this.menuItem77);
            this.menuItem76.MenuItems.Add(this.menuItem78);
            this.menuItem76.MenuItems.Add(this.menuItem79);
            this.menuItem76.MenuItems.Add(this.menuItem80);
            this.menuItem76.Text = "Kontrahent";
            // 
            // menuItem77
            // 
            this.menuItem77.Text = "ID";
            this.menuItem77.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem78
            // 
            this.menuItem78.Text = "Nazwa kontrahenta";
            this.menuItem78.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem79
            // 
            this.menuItem79.Text = "NIP";
            this.menuItem79.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem80
            // 
            this.menuItem80.Text = "Adres";
            this.menuItem80.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem69
            // 
            this.menuItem69.Text = "-";
            // 
            // menuItem70
            // 
            this.menuItem70.Text = "Pole puste";
            this.menuItem70.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // contextMenuKontrahenci
            // 
            this.contextMenuKontrahenci.MenuItems.Add(this.menuItem53);
            this.contextMenuKontrahenci.MenuItems.Add(this.menuItem52);
            this.contextMenuKontrahenci.MenuItems.Add(this.menuItem48);
            this.contextMenuKontrahenci.MenuItems.Add(this.menuItem49);
            this.contextMenuKontrahenci.MenuItems.Add(this.menuItem50);
            this.contextMenuKontrahenci.MenuItems.Add(this.menuItem51);
            this.contextMenuKontrahenci.MenuItems.Add(this.menuItem65);
            this.contextMenuKontrahenci.MenuItems.Add(this.menuItem64);
            // 
            // menuItem53
            // 
            this.menuItem53.Enabled = false;
            this.menuItem53.Text = "DODAJ POLE";
            // 
            // menuItem52
            // 
            this.menuItem52.Text = "-";
            // 
            // menuItem48
            // 
            this.menuItem48.Text = "ID";
            this.menuItem48.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem49
            // 
            this.menuItem49.Text = "Nazwa kontrahenta";
            this.menuItem49.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem50
            // 
            this.menuItem50.Text = "NIP";
            this.menuItem50.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem51
            // 
            this.menuItem51.Text = "Adres";
            this.menuItem51.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // menuItem65
            // 
            this.menuItem65.Text = "-";
            // 
            // menuItem64
            // 
            this.menuItem64.Text = "Pole puste";
            this.menuItem64.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Navy;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 16);
            this.label1.Text = "Dokumenty, import i eksport";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listBox2
            // 
            this.listBox2.Location = new System.Drawing.Point(195, 1);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(36, 130);
            this.listBox2.TabIndex = 10;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.button3.Location = new System.Drawing.Point(71, 134);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(111, 25);
            this.button3.TabIndex = 11;
            this.button3.Text = "Ustal długość pola";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // panel_sql
            // 
            this.panel_sql.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_sql.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel_sql.Controls.Add(this.button_testsql);
            this.panel_sql.Controls.Add(this.textBox1);
            this.panel_sql.Controls.Add(this.button4);
            this.panel_sql.Controls.Add(this.checkBox1);
            this.panel_sql.Location = new System.Drawing.Point(3, 185);
            this.panel_sql.Name = "panel_sql";
            this.panel_sql.Size = new System.Drawing.Size(234, 98);
            // 
            // button_testsql
            // 
            this.button_testsql.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button_testsql.Location = new System.Drawing.Point(166, 3);
            this.button_testsql.Name = "button_testsql";
            this.button_testsql.Size = new System.Drawing.Size(63, 24);
            this.button_testsql.TabIndex = 18;
            this.button_testsql.Text = "test SQL";
            this.button_testsql.Click += new System.EventHandler(this.button_testsql_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBox1.Location = new System.Drawing.Point(4, 29);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(226, 66);
            this.textBox1.TabIndex = 17;
            this.textBox1.Text = "textBox1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button4.Location = new System.Drawing.Point(94, 3);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(68, 24);
            this.button4.TabIndex = 16;
            this.button4.Text = "z pliku...";
            this.button4.Click += new System.EventHandler(this.GetQueryFromFile);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(1, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(127, 20);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.Text = "skrypt SQL";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.pictureBox1.Location = new System.Drawing.Point(96, 286);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click_1);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel1.Controls.Add(this.buttonDodaj);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.listBox1);
            this.panel1.Controls.Add(this.buttonUsun);
            this.panel1.Controls.Add(this.buttonWGore);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.buttonWDol);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.listBox2);
            this.panel1.Location = new System.Drawing.Point(2, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 161);
            // 
            // menuItem90
            // 
            this.menuItem90.Text = "Lokalizacja";
            this.menuItem90.Click += new System.EventHandler(this.MenuItemClick);
            // 
            // DataStructure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel_sql);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DataStructure";
            this.Load += new System.EventHandler(this.DataStructure_Load);
            this.Click += new System.EventHandler(this.DataStructure_Click);
            this.panel_sql.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button buttonDodaj;
        private System.Windows.Forms.Button buttonUsun;
        private System.Windows.Forms.Button buttonWGore;
        private System.Windows.Forms.Button buttonWDol;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenu contextMenuTowary;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.ContextMenu contextMenuDokumenty;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem menuItem15;
        private System.Windows.Forms.MenuItem menuItem16;
        private System.Windows.Forms.MenuItem menuItem17;
        private System.Windows.Forms.MenuItem menuItem18;
        private System.Windows.Forms.MenuItem menuItem19;
        private System.Windows.Forms.MenuItem menuItem20;
        private System.Windows.Forms.MenuItem menuItem21;
        private System.Windows.Forms.MenuItem menuItem22;
        private System.Windows.Forms.ContextMenu contextMenuKompletacjaIn;
        private System.Windows.Forms.MenuItem menuItem25;
        private System.Windows.Forms.MenuItem menuItem26;
        private System.Windows.Forms.MenuItem menuItem27;
        private System.Windows.Forms.MenuItem menuItem28;
        private System.Windows.Forms.MenuItem menuItem29;
        private System.Windows.Forms.MenuItem menuItem30;
        private System.Windows.Forms.MenuItem menuItem32;
        private System.Windows.Forms.MenuItem menuItem33;
        private System.Windows.Forms.MenuItem menuItem34;
        private System.Windows.Forms.MenuItem menuItem36;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem menuItem23;
        private System.Windows.Forms.ContextMenu contextMenuKompletacjaOut;
        private System.Windows.Forms.MenuItem menuItem24;
        private System.Windows.Forms.MenuItem menuItem35;
        private System.Windows.Forms.MenuItem menuItem37;
        private System.Windows.Forms.MenuItem menuItem38;
        private System.Windows.Forms.MenuItem menuItem39;
        private System.Windows.Forms.MenuItem menuItem40;
        private System.Windows.Forms.MenuItem menuItem41;
        private System.Windows.Forms.MenuItem menuItem42;
        private System.Windows.Forms.MenuItem menuItem43;
        private System.Windows.Forms.MenuItem menuItem44;
        private System.Windows.Forms.MenuItem menuItem45;
        private System.Windows.Forms.MenuItem menuItem46;
        private System.Windows.Forms.ContextMenu contextMenuKontrahenci;
        private System.Windows.Forms.MenuItem menuItem48;
        private System.Windows.Forms.MenuItem menuItem49;
        private System.Windows.Forms.MenuItem menuItem50;
        private System.Windows.Forms.MenuItem menuItem51;
        private System.Windows.Forms.MenuItem menuItem53;
        private System.Windows.Forms.MenuItem menuItem52;
        private System.Windows.Forms.MenuItem menuItem56;
        private System.Windows.Forms.MenuItem menuItem54;
        private System.Windows.Forms.MenuItem menuItem55;
        private System.Windows.Forms.MenuItem menuItem57;
        private System.Windows.Forms.MenuItem menuItem58;
        private System.Windows.Forms.MenuItem menuItem59;
        private System.Windows.Forms.MenuItem menuItem60;
        private System.Windows.Forms.MenuItem menuItem61;
        private System.Windows.Forms.MenuItem menuItem62;
        private System.Windows.Forms.MenuItem menuItem66;
        private System.Windows.Forms.MenuItem menuItem63;
        private System.Windows.Forms.MenuItem menuItem68;
        private System.Windows.Forms.MenuItem menuItem67;
        private System.Windows.Forms.MenuItem menuItem69;
        private System.Windows.Forms.MenuItem menuItem70;
        private System.Windows.Forms.MenuItem menuItem65;
        private System.Windows.Forms.MenuItem menuItem64;
        private System.Windows.Forms.MenuItem menuItem71;
        private System.Windows.Forms.MenuItem menuItem72;
        private System.Windows.Forms.MenuItem menuItem73;
        private System.Windows.Forms.MenuItem menuItem74;
        private System.Windows.Forms.MenuItem menuItem75;
        private System.Windows.Forms.MenuItem menuItem47;
        private System.Windows.Forms.MenuItem menuItem81;
        private System.Windows.Forms.MenuItem menuItem76;
        private System.Windows.Forms.MenuItem menuItem77;
        private System.Windows.Forms.MenuItem menuItem78;
        private System.Windows.Forms.MenuItem menuItem79;
        private System.Windows.Forms.MenuItem menuItem80;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.Button button3;


        private System.Windows.Forms.Panel panel_sql;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button_testsql;
        public System.Windows.Forms.PictureBox pictureBox1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.MenuItem menuItem82;
        private System.Windows.Forms.MenuItem menuItem83;
        private System.Windows.Forms.MenuItem menuItem84;
        private System.Windows.Forms.MenuItem menuItem86;
        private System.Windows.Forms.MenuItem menuItem85;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuItem menuItem31;
        private System.Windows.Forms.MenuItem menuItemPCMarket;
        private System.Windows.Forms.MenuItem menuItem88;
        private System.Windows.Forms.MenuItem menuItem87;
        private System.Windows.Forms.MenuItem menuItem89;
        private System.Windows.Forms.MenuItem menuItem90;
    }
}
