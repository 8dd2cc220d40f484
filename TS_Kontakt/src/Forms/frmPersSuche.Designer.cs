namespace Jalbeno.Kontakt.Forms
{
    partial class frmPersSuche
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabPersSuche = new System.Windows.Forms.TabControl();
            this.tpDispo = new System.Windows.Forms.TabPage();
            this.tpKontakte = new System.Windows.Forms.TabPage();
            this.tpGenerator = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.llblNachname = new System.Windows.Forms.LinkLabel();
            this.llbalVorname = new System.Windows.Forms.LinkLabel();
            this.llblPlzLand = new System.Windows.Forms.LinkLabel();
            this.llblOrt = new System.Windows.Forms.LinkLabel();
            this.lblTelFaxMail = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.llblBetreff = new System.Windows.Forms.LinkLabel();
            this.txtNachname = new System.Windows.Forms.TextBox();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.txtPlz = new System.Windows.Forms.TextBox();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.txtTelFaxMail = new System.Windows.Forms.TextBox();
            this.txtPFunktion = new System.Windows.Forms.TextBox();
            this.txtBetreff = new System.Windows.Forms.TextBox();
            this.lblLand = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_Benutzergruppe = new System.Windows.Forms.Label();
            this.lbl_Serienbrief = new System.Windows.Forms.Label();
            this.lbl_Notiztyp = new System.Windows.Forms.Label();
            this.lbl_Datum = new System.Windows.Forms.Label();
            this.cbo_Land = new DevExpress.XtraEditors.LookUpEdit();
            this.cbo_PersKat = new System.Windows.Forms.ComboBox();
            this.cbo_Notiztyp = new System.Windows.Forms.ComboBox();
            this.cbo_Serienbriefe = new System.Windows.Forms.ComboBox();
            this.cbo_Benutzergruppe = new System.Windows.Forms.ComboBox();
            this.dateKontaktvon = new System.Windows.Forms.DateTimePicker();
            this.dateKontaktbis = new System.Windows.Forms.DateTimePicker();
            this.dateNotizVon = new System.Windows.Forms.DateTimePicker();
            this.dateNotizBis = new System.Windows.Forms.DateTimePicker();
            this.cb_eigPersH = new System.Windows.Forms.CheckBox();
            this.cb_eigKontakte = new System.Windows.Forms.CheckBox();
            this.cb_spEigene = new System.Windows.Forms.CheckBox();
            this.gbSearchZusatz = new System.Windows.Forms.GroupBox();
            this.grid_ZusatzinfoSuche = new System.Windows.Forms.DataGridView();
            this.btn_ZusatzSuche = new System.Windows.Forms.Button();
            this.gbSearchNote = new System.Windows.Forms.GroupBox();
            this.gbSearchKombi = new System.Windows.Forms.GroupBox();
            this.grid_KombiSuche = new System.Windows.Forms.DataGridView();
            this.btn_AbfrAus = new System.Windows.Forms.Button();
            this.btn_aktAbfsp = new System.Windows.Forms.Button();
            this.cMnuSQL = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuGleich = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLikeStart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUngleich = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSounds = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuSerienBrief = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.diesenSerienbriefLoeschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuKombiSuche = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dieseAbfrageEndgültigLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bezeichnungDieserAbfrageÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geänderteAbfrageSpeichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selektierteAbfrageZurBearbeitungLadenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mItemSBrieferstellen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.cMnuErgebnisliste = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cMnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuMail = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnuLetter = new System.Windows.Forms.ToolStripMenuItem();
            this.selektierteZeilenEntfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.BearbeitentoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mailingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMailingNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMailingNewToAllAddresses = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCreateMailMergeDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.exportierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGridPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.optionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EinfacheAnsichtMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterEntfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nichtFreigegebeneAnzeigenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inaktiveAnzeigenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.umlauteIgnorierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maxAnzahlAngezeigterKontakteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ausgabefelderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
            this.ts_NeuerKontakt = new System.Windows.Forms.ToolStripButton();
            this.ts_DetailOeffnen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.lblSuchen = new System.Windows.Forms.ToolStripLabel();
            this.ts_txt_Suchen = new System.Windows.Forms.ToolStripTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dg = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.ctxColHeader = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnEditColsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cbo_Land.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_ZusatzinfoSuche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_KombiSuche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tabPersSuche.SuspendLayout();
            this.tpDispo.SuspendLayout();
            this.tpKontakte.SuspendLayout();
            this.tpGenerator.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbSearchZusatz.SuspendLayout();
            this.gbSearchNote.SuspendLayout();
            this.gbSearchKombi.SuspendLayout();
            this.cMnuSQL.SuspendLayout();
            this.cMnuSerienBrief.SuspendLayout();
            this.cMnuKombiSuche.SuspendLayout();
            this.cMnuErgebnisliste.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.ctxColHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1000, 650);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.Size = new System.Drawing.Size(1000, 700);
            this.toolStripContainer1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.BearbeitentoolStripMenuItem, this.optionenToolStripMenuItem });
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 0;
            // 
            // BearbeitentoolStripMenuItem
            // 
            this.BearbeitentoolStripMenuItem.Name = "BearbeitentoolStripMenuItem";
            this.BearbeitentoolStripMenuItem.Text = "Actions";
            this.BearbeitentoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mailingToolStripMenuItem, this.tsmiMailingNew, this.tsmiMailingNewToAllAddresses, this.tsmiCreateMailMergeDoc, this.exportierenToolStripMenuItem, this.outlookToolStripMenuItem, this.tsmiGridPrint });
            // 
            // mailingToolStripMenuItem
            // 
            this.mailingToolStripMenuItem.Name = "mailingToolStripMenuItem";
            this.mailingToolStripMenuItem.Text = "Mailing...";
            this.mailingToolStripMenuItem.Click += new System.EventHandler(this.mailingToolStripMenuItem_Click);
            // 
            // tsmiMailingNew
            // 
            this.tsmiMailingNew.Name = "tsmiMailingNew";
            this.tsmiMailingNew.Text = "New e-mail...";
            this.tsmiMailingNew.Click += new System.EventHandler(this.tsmiMailingNew_Click);
            // 
            // tsmiMailingNewToAllAddresses
            // 
            this.tsmiMailingNewToAllAddresses.Name = "tsmiMailingNewToAllAddresses";
            this.tsmiMailingNewToAllAddresses.Text = "New e-mail to all addresses...";
            this.tsmiMailingNewToAllAddresses.Click += new System.EventHandler(this.tsmiMailingNewToAllAddresses_Click);
            // 
            // tsmiCreateMailMergeDoc
            // 
            this.tsmiCreateMailMergeDoc.Name = "tsmiCreateMailMergeDoc";
            this.tsmiCreateMailMergeDoc.Text = "Mail merge document...";
            this.tsmiCreateMailMergeDoc.Click += new System.EventHandler(this.tsmiCreateMailMergeDoc_Click);
            // 
            // exportierenToolStripMenuItem
            // 
            this.exportierenToolStripMenuItem.Name = "exportierenToolStripMenuItem";
            this.exportierenToolStripMenuItem.Text = "Export...";
            this.exportierenToolStripMenuItem.Click += new System.EventHandler(this.exportierenToolStripMenuItem_Click);
            // 
            // outlookToolStripMenuItem
            // 
            this.outlookToolStripMenuItem.Name = "outlookToolStripMenuItem";
            this.outlookToolStripMenuItem.Text = "Export to Outlook";
            this.outlookToolStripMenuItem.Click += new System.EventHandler(this.outlookToolStripMenuItem_Click);
            // 
            // tsmiGridPrint
            // 
            this.tsmiGridPrint.Name = "tsmiGridPrint";
            this.tsmiGridPrint.Text = "Print...";
            this.tsmiGridPrint.Click += new System.EventHandler(this.tsmiGridPrint_Click);
            // 
            // optionenToolStripMenuItem
            // 
            this.optionenToolStripMenuItem.Name = "optionenToolStripMenuItem";
            this.optionenToolStripMenuItem.Text = "Options";
            this.optionenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.EinfacheAnsichtMenuItem, this.filterEntfernenToolStripMenuItem, this.toolStripSeparator5, this.nichtFreigegebeneAnzeigenToolStripMenuItem, this.inaktiveAnzeigenToolStripMenuItem, this.umlauteIgnorierenToolStripMenuItem, this.toolStripSeparator4, this.maxAnzahlAngezeigterKontakteToolStripMenuItem, this.ausgabefelderToolStripMenuItem });
            // 
            // EinfacheAnsichtMenuItem
            // 
            this.EinfacheAnsichtMenuItem.Name = "EinfacheAnsichtMenuItem";
            this.EinfacheAnsichtMenuItem.Text = "Show search fields";
            this.EinfacheAnsichtMenuItem.Click += new System.EventHandler(this.initSuchForm);
            this.EinfacheAnsichtMenuItem.CheckOnClick = true;
            // 
            // filterEntfernenToolStripMenuItem
            // 
            this.filterEntfernenToolStripMenuItem.Name = "filterEntfernenToolStripMenuItem";
            this.filterEntfernenToolStripMenuItem.Text = "Remove filters";
            this.filterEntfernenToolStripMenuItem.Click += new System.EventHandler(this.filterEntfernenToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // nichtFreigegebeneAnzeigenToolStripMenuItem
            // 
            this.nichtFreigegebeneAnzeigenToolStripMenuItem.Name = "nichtFreigegebeneAnzeigenToolStripMenuItem";
            this.nichtFreigegebeneAnzeigenToolStripMenuItem.Text = "Show contacts not released";
            this.nichtFreigegebeneAnzeigenToolStripMenuItem.Click += new System.EventHandler(this.nichtFreigegebeneAnzeigenToolStripMenuItem_Click);
            this.nichtFreigegebeneAnzeigenToolStripMenuItem.CheckOnClick = true;
            // 
            // inaktiveAnzeigenToolStripMenuItem
            // 
            this.inaktiveAnzeigenToolStripMenuItem.Name = "inaktiveAnzeigenToolStripMenuItem";
            this.inaktiveAnzeigenToolStripMenuItem.Text = "Show inactive contacts";
            this.inaktiveAnzeigenToolStripMenuItem.Click += new System.EventHandler(this.inaktiveAnzeigenToolStripMenuItem_Click);
            this.inaktiveAnzeigenToolStripMenuItem.CheckOnClick = true;
            // 
            // umlauteIgnorierenToolStripMenuItem
            // 
            this.umlauteIgnorierenToolStripMenuItem.Name = "umlauteIgnorierenToolStripMenuItem";
            this.umlauteIgnorierenToolStripMenuItem.Text = "Ignore umlauts";
            this.umlauteIgnorierenToolStripMenuItem.Click += new System.EventHandler(this.umlauteIgnorierenToolStripMenuItem_Click);
            this.umlauteIgnorierenToolStripMenuItem.CheckOnClick = true;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // maxAnzahlAngezeigterKontakteToolStripMenuItem
            // 
            this.maxAnzahlAngezeigterKontakteToolStripMenuItem.Name = "maxAnzahlAngezeigterKontakteToolStripMenuItem";
            this.maxAnzahlAngezeigterKontakteToolStripMenuItem.Text = "Maximum number of contacts shown";
            this.maxAnzahlAngezeigterKontakteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripComboBox2 });
            // 
            // toolStripComboBox2
            // 
            this.toolStripComboBox2.Items.AddRange(new object[] { "100", "500", "1000", "5000", frmPersSuche_SR.All });
            this.toolStripComboBox2.Name = "toolStripComboBox2";
            this.toolStripComboBox2.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox2_SelectedIndexChanged);
            this.toolStripComboBox2.TextUpdate += new System.EventHandler(this.toolStripComboBox2_TextUpdate);
            // 
            // ausgabefelderToolStripMenuItem
            // 
            this.ausgabefelderToolStripMenuItem.Name = "ausgabefelderToolStripMenuItem";
            this.ausgabefelderToolStripMenuItem.Text = "Output fields...";
            this.ausgabefelderToolStripMenuItem.Click += new System.EventHandler(this.ausgabefelderToolStripMenuItem_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ts_NeuerKontakt, this.ts_DetailOeffnen, this.toolStripSeparator7, this.lblSuchen, this.ts_txt_Suchen });
            this.toolStrip2.Location = new System.Drawing.Point(3, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.TabIndex = 1;
            // 
            // ts_NeuerKontakt
            // 
            this.ts_NeuerKontakt.Name = "ts_NeuerKontakt";
            this.ts_NeuerKontakt.Text = "New contact";
            this.ts_NeuerKontakt.Click += new System.EventHandler(this.btn_neu_Click);
            // 
            // ts_DetailOeffnen
            // 
            this.ts_DetailOeffnen.Name = "ts_DetailOeffnen";
            this.ts_DetailOeffnen.Text = "Open details";
            this.ts_DetailOeffnen.Click += new System.EventHandler(this.ts_DetailOeffnen_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // lblSuchen
            // 
            this.lblSuchen.Name = "lblSuchen";
            this.lblSuchen.Text = "Search:";
            // 
            // ts_txt_Suchen
            // 
            this.ts_txt_Suchen.Name = "ts_txt_Suchen";
            this.ts_txt_Suchen.Size = new System.Drawing.Size(250, 25);
            this.ts_txt_Suchen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ts_txt_Suchen_KeyDown);
            this.ts_txt_Suchen.TextChanged += new System.EventHandler(this.Standard_TextChange);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tabPersSuche, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dg, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 225F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1000, 650);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tabPersSuche
            // 
            this.tabPersSuche.Controls.Add(this.tpDispo);
            this.tabPersSuche.Controls.Add(this.tpKontakte);
            this.tabPersSuche.Controls.Add(this.tpGenerator);
            this.tabPersSuche.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPersSuche.Name = "tabPersSuche";
            this.tabPersSuche.SelectedIndex = 0;
            this.tabPersSuche.TabIndex = 0;
            // 
            // dg
            // 
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.Name = "dg";
            this.dg.TabIndex = 1;
            // 
            // tpDispo
            // 
            this.tpDispo.Controls.Add(this.gbSearchZusatz);
            this.tpDispo.Controls.Add(this.groupBox3);
            this.tpDispo.Name = "tpDispo";
            this.tpDispo.Padding = new System.Windows.Forms.Padding(3);
            this.tpDispo.Text = "Contact";
            this.tpDispo.UseVisualStyleBackColor = true;
            // 
            // tpKontakte
            // 
            this.tpKontakte.Controls.Add(this.gbSearchNote);
            this.tpKontakte.Name = "tpKontakte";
            this.tpKontakte.Padding = new System.Windows.Forms.Padding(3);
            this.tpKontakte.Text = "Notes";
            this.tpKontakte.UseVisualStyleBackColor = true;
            // 
            // tpGenerator
            // 
            this.tpGenerator.Controls.Add(this.gbSearchKombi);
            this.tpGenerator.Name = "tpGenerator";
            this.tpGenerator.Padding = new System.Windows.Forms.Padding(3);
            this.tpGenerator.Text = "Queries";
            this.tpGenerator.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutPanel3);
            this.groupBox3.Controls.Add(this.panel2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(560, 190);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Contact";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.llblNachname, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtNachname, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.llbalVorname, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtVorname, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.llblPlzLand, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtPlz, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.llblOrt, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.txtOrt, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblLand, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cbo_Land, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblTelFaxMail, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.txtTelFaxMail, 3, 2);
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtPFunktion, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.label5, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.cbo_PersKat, 3, 3);
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.dateKontaktvon, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.label6, 2, 4);
            this.tableLayoutPanel3.Controls.Add(this.dateKontaktbis, 3, 4);
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.cb_eigPersH, 1, 5);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 6;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // llblNachname
            // 
            this.llblNachname.Name = "llblNachname";
            this.llblNachname.TabIndex = 0;
            this.llblNachname.AutoSize = true;
            this.llblNachname.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.llblNachname.Text = "Last name";
            this.llblNachname.Tag = "like";
            this.llblNachname.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowSQLOperator);
            // 
            // txtNachname
            // 
            this.txtNachname.Name = "txtNachname";
            this.txtNachname.TabIndex = 1;
            this.txtNachname.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNachname.TextChanged += new System.EventHandler(this.Standard_TextChange);
            this.txtNachname.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextboxKeyDown);
            // 
            // llbalVorname
            // 
            this.llbalVorname.Name = "llbalVorname";
            this.llbalVorname.TabIndex = 2;
            this.llbalVorname.AutoSize = true;
            this.llbalVorname.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.llbalVorname.Text = "First name";
            this.llbalVorname.Tag = "like";
            this.llbalVorname.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowSQLOperator);
            // 
            // txtVorname
            // 
            this.txtVorname.Name = "txtVorname";
            this.txtVorname.TabIndex = 3;
            this.txtVorname.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVorname.TextChanged += new System.EventHandler(this.Standard_TextChange);
            this.txtVorname.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextboxKeyDown);
            // 
            // llblPlzLand
            // 
            this.llblPlzLand.Name = "llblPlzLand";
            this.llblPlzLand.TabIndex = 4;
            this.llblPlzLand.AutoSize = true;
            this.llblPlzLand.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.llblPlzLand.Text = "Postal code";
            this.llblPlzLand.Tag = "like";
            this.llblPlzLand.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowSQLOperator);
            // 
            // txtPlz
            // 
            this.txtPlz.Name = "txtPlz";
            this.txtPlz.TabIndex = 5;
            this.txtPlz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPlz.TextChanged += new System.EventHandler(this.Standard_TextChange);
            this.txtPlz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextboxKeyDown);
            // 
            // llblOrt
            // 
            this.llblOrt.Name = "llblOrt";
            this.llblOrt.TabIndex = 6;
            this.llblOrt.AutoSize = true;
            this.llblOrt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.llblOrt.Text = "City";
            this.llblOrt.Tag = "like";
            this.llblOrt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowSQLOperator);
            // 
            // txtOrt
            // 
            this.txtOrt.Name = "txtOrt";
            this.txtOrt.TabIndex = 7;
            this.txtOrt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOrt.TextChanged += new System.EventHandler(this.Standard_TextChange);
            this.txtOrt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextboxKeyDown);
            // 
            // lblLand
            // 
            this.lblLand.Name = "lblLand";
            this.lblLand.TabIndex = 8;
            this.lblLand.AutoSize = true;
            this.lblLand.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLand.Text = "Country";
            // 
            // cbo_Land
            // 
            this.cbo_Land.Name = "cbo_Land";
            this.cbo_Land.TabIndex = 9;
            this.cbo_Land.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_Land.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cbo_Land.Properties.DisplayMember = "Name";
            this.cbo_Land.Properties.NullText = "";
            this.cbo_Land.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.cbo_Land_ProcessNewValue);
            // 
            // lblTelFaxMail
            // 
            this.lblTelFaxMail.Name = "lblTelFaxMail";
            this.lblTelFaxMail.TabIndex = 10;
            this.lblTelFaxMail.AutoSize = true;
            this.lblTelFaxMail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTelFaxMail.Text = "Phone/fax/e-mail";
            this.lblTelFaxMail.Tag = "like";
            this.lblTelFaxMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowSQLOperator2);
            // 
            // txtTelFaxMail
            // 
            this.txtTelFaxMail.Name = "txtTelFaxMail";
            this.txtTelFaxMail.TabIndex = 11;
            this.txtTelFaxMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTelFaxMail.TextChanged += new System.EventHandler(this.Standard_TextChange);
            this.txtTelFaxMail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextboxKeyDown);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.TabIndex = 12;
            this.label1.AutoSize = true;
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.Text = "Function";
            // 
            // txtPFunktion
            // 
            this.txtPFunktion.Name = "txtPFunktion";
            this.txtPFunktion.TabIndex = 13;
            this.txtPFunktion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPFunktion.TextChanged += new System.EventHandler(this.Standard_TextChange);
            this.txtPFunktion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextboxKeyDown);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.TabIndex = 14;
            this.label5.AutoSize = true;
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.Text = "Category";
            // 
            // cbo_PersKat
            // 
            this.cbo_PersKat.Name = "cbo_PersKat";
            this.cbo_PersKat.TabIndex = 15;
            this.cbo_PersKat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbo_PersKat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.TabIndex = 16;
            this.label4.AutoSize = true;
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.Text = "Changed from";
            // 
            // dateKontaktvon
            // 
            this.dateKontaktvon.Name = "dateKontaktvon";
            this.dateKontaktvon.TabIndex = 17;
            this.dateKontaktvon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateKontaktvon.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateKontaktvon.ShowCheckBox = true;
            this.dateKontaktvon.Checked = false;
            this.dateKontaktvon.ValueChanged += new System.EventHandler(this.dateKontaktvon_ValueChanged);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.TabIndex = 18;
            this.label6.AutoSize = true;
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.Text = "Changed until";
            // 
            // dateKontaktbis
            // 
            this.dateKontaktbis.Name = "dateKontaktbis";
            this.dateKontaktbis.TabIndex = 19;
            this.dateKontaktbis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateKontaktbis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateKontaktbis.ShowCheckBox = true;
            this.dateKontaktbis.Checked = false;
            this.dateKontaktbis.ValueChanged += new System.EventHandler(this.dateKontaktbis_ValueChanged);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.TabIndex = 20;
            this.label3.AutoSize = true;
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.Text = "Own contacts";
            // 
            // cb_eigPersH
            // 
            this.cb_eigPersH.Name = "cb_eigPersH";
            this.cb_eigPersH.TabIndex = 21;
            this.cb_eigPersH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_eigPersH.Text = "last changed by me";
            this.cb_eigPersH.CheckedChanged += new System.EventHandler(this.cb_eigPersH_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.linkLabel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(554, 22);
            this.panel2.TabIndex = 1;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(4, 3);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Text = "Remove all filters";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // gbSearchZusatz
            // 
            this.gbSearchZusatz.Controls.Add(this.grid_ZusatzinfoSuche);
            this.gbSearchZusatz.Controls.Add(this.btn_ZusatzSuche);
            this.gbSearchZusatz.Controls.Add(this.linkLabel1);
            this.gbSearchZusatz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSearchZusatz.Name = "gbSearchZusatz";
            this.gbSearchZusatz.Size = new System.Drawing.Size(424, 190);
            this.gbSearchZusatz.TabIndex = 1;
            this.gbSearchZusatz.TabStop = false;
            this.gbSearchZusatz.Text = "Additional data";
            // 
            // grid_ZusatzinfoSuche
            // 
            this.grid_ZusatzinfoSuche.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grid_ZusatzinfoSuche.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_ZusatzinfoSuche.Location = new System.Drawing.Point(6, 19);
            this.grid_ZusatzinfoSuche.Name = "grid_ZusatzinfoSuche";
            this.grid_ZusatzinfoSuche.Size = new System.Drawing.Size(412, 135);
            this.grid_ZusatzinfoSuche.TabIndex = 0;
            this.grid_ZusatzinfoSuche.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_ZusatzinfoSuche_CellValueChanged);
            this.grid_ZusatzinfoSuche.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grid_ZusatzinfoSuche_DataError);
            this.grid_ZusatzinfoSuche.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.grid_ZusatzinfoSuche_DefaultValuesNeeded);
            this.grid_ZusatzinfoSuche.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.grid_ZusatzinfoSuche_PreviewKeyDown);
            // 
            // btn_ZusatzSuche
            // 
            this.btn_ZusatzSuche.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_ZusatzSuche.Location = new System.Drawing.Point(343, 160);
            this.btn_ZusatzSuche.Name = "btn_ZusatzSuche";
            this.btn_ZusatzSuche.Size = new System.Drawing.Size(75, 23);
            this.btn_ZusatzSuche.Text = "Search";
            this.btn_ZusatzSuche.UseVisualStyleBackColor = true;
            this.btn_ZusatzSuche.Click += new System.EventHandler(this.btn_ZusatzSuche_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(6, 165);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Text = "Reset";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.linkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            // 
            // gbSearchNote
            // 
            this.gbSearchNote.Controls.Add(this.llblBetreff);
            this.gbSearchNote.Controls.Add(this.txtBetreff);
            this.gbSearchNote.Controls.Add(this.lbl_Notiztyp);
            this.gbSearchNote.Controls.Add(this.cbo_Notiztyp);
            this.gbSearchNote.Controls.Add(this.lbl_Datum);
            this.gbSearchNote.Controls.Add(this.dateNotizVon);
            this.gbSearchNote.Controls.Add(this.dateNotizBis);
            this.gbSearchNote.Controls.Add(this.lbl_Serienbrief);
            this.gbSearchNote.Controls.Add(this.cbo_Serienbriefe);
            this.gbSearchNote.Controls.Add(this.lbl_Benutzergruppe);
            this.gbSearchNote.Controls.Add(this.cbo_Benutzergruppe);
            this.gbSearchNote.Controls.Add(this.label2);
            this.gbSearchNote.Controls.Add(this.cb_eigKontakte);
            this.gbSearchNote.Controls.Add(this.linkLabel5);
            this.gbSearchNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSearchNote.Name = "gbSearchNote";
            this.gbSearchNote.TabIndex = 0;
            this.gbSearchNote.TabStop = false;
            this.gbSearchNote.Text = "Notes";
            // 
            // llblBetreff
            // 
            this.llblBetreff.AutoSize = true;
            this.llblBetreff.Location = new System.Drawing.Point(8, 25);
            this.llblBetreff.Name = "llblBetreff";
            this.llblBetreff.Text = "Subject";
            this.llblBetreff.Tag = "like";
            this.llblBetreff.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowSQLOperator2);
            // 
            // txtBetreff
            // 
            this.txtBetreff.Location = new System.Drawing.Point(120, 22);
            this.txtBetreff.Name = "txtBetreff";
            this.txtBetreff.Size = new System.Drawing.Size(300, 21);
            this.txtBetreff.TabIndex = 0;
            this.txtBetreff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBetreff_KeyDown);
            // 
            // lbl_Notiztyp
            // 
            this.lbl_Notiztyp.AutoSize = true;
            this.lbl_Notiztyp.Location = new System.Drawing.Point(8, 52);
            this.lbl_Notiztyp.Name = "lbl_Notiztyp";
            this.lbl_Notiztyp.Text = "Note type";
            // 
            // cbo_Notiztyp
            // 
            this.cbo_Notiztyp.Location = new System.Drawing.Point(120, 49);
            this.cbo_Notiztyp.Name = "cbo_Notiztyp";
            this.cbo_Notiztyp.Size = new System.Drawing.Size(300, 21);
            this.cbo_Notiztyp.TabIndex = 1;
            this.cbo_Notiztyp.DropDownClosed += new System.EventHandler(this.cbo_Notiztyp_DropDownClosed);
            this.cbo_Notiztyp.TextUpdate += new System.EventHandler(this.cbo_Notiztyp_TextUpdate);
            // 
            // lbl_Datum
            // 
            this.lbl_Datum.AutoSize = true;
            this.lbl_Datum.Location = new System.Drawing.Point(8, 79);
            this.lbl_Datum.Name = "lbl_Datum";
            this.lbl_Datum.Text = "Date";
            // 
            // dateNotizVon
            // 
            this.dateNotizVon.Location = new System.Drawing.Point(120, 76);
            this.dateNotizVon.Name = "dateNotizVon";
            this.dateNotizVon.Size = new System.Drawing.Size(140, 21);
            this.dateNotizVon.TabIndex = 2;
            // 
            // lbl_Serienbrief
            // 
            this.lbl_Serienbrief.AutoSize = true;
            this.lbl_Serienbrief.Location = new System.Drawing.Point(8, 106);
            this.lbl_Serienbrief.Name = "lbl_Serienbrief";
            this.lbl_Serienbrief.Text = "Serial letter";
            // 
            // cbo_Serienbriefe
            // 
            this.cbo_Serienbriefe.Location = new System.Drawing.Point(120, 103);
            this.cbo_Serienbriefe.Name = "cbo_Serienbriefe";
            this.cbo_Serienbriefe.Size = new System.Drawing.Size(300, 21);
            this.cbo_Serienbriefe.TabIndex = 3;
            this.cbo_Serienbriefe.DropDownClosed += new System.EventHandler(this.cbo_Serienbriefe_DropDownClosed);
            this.cbo_Serienbriefe.TextUpdate += new System.EventHandler(this.cbo_Serienbriefe_TextUpdate);
            this.cbo_Serienbriefe.ContextMenuStrip = this.cMnuSerienBrief;
            // 
            // lbl_Benutzergruppe
            // 
            this.lbl_Benutzergruppe.AutoSize = true;
            this.lbl_Benutzergruppe.Location = new System.Drawing.Point(8, 133);
            this.lbl_Benutzergruppe.Name = "lbl_Benutzergruppe";
            this.lbl_Benutzergruppe.Text = "User group";
            this.lbl_Benutzergruppe.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbl_Benutzergruppe_MouseDoubleClick);
            // 
            // cbo_Benutzergruppe
            // 
            this.cbo_Benutzergruppe.Location = new System.Drawing.Point(120, 130);
            this.cbo_Benutzergruppe.Name = "cbo_Benutzergruppe";
            this.cbo_Benutzergruppe.Size = new System.Drawing.Size(300, 21);
            this.cbo_Benutzergruppe.TabIndex = 4;
            this.cbo_Benutzergruppe.DropDownClosed += new System.EventHandler(this.cbo_Benutzergruppe_DropDownClosed);
            this.cbo_Benutzergruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 160);
            this.label2.Name = "label2";
            this.label2.Text = "Own notes";
            // 
            // cb_eigKontakte
            // 
            this.cb_eigKontakte.Location = new System.Drawing.Point(120, 157);
            this.cb_eigKontakte.Name = "cb_eigKontakte";
            this.cb_eigKontakte.AutoSize = true;
            this.cb_eigKontakte.Text = "written by me";
            this.cb_eigKontakte.TabIndex = 5;
            this.cb_eigKontakte.CheckedChanged += new System.EventHandler(this.cb_eigKontakte_CheckedChanged);
            this.dateNotizVon.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateNotizVon.ShowCheckBox = true;
            this.dateNotizVon.Checked = false;
            this.dateNotizVon.ValueChanged += new System.EventHandler(this.dateNotizVon_ValueChanged);
            this.dateNotizBis.Location = new System.Drawing.Point(280, 76);
            this.dateNotizBis.Name = "dateNotizBis";
            this.dateNotizBis.Size = new System.Drawing.Size(140, 21);
            this.dateNotizBis.TabIndex = 3;
            this.dateNotizBis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateNotizBis.ShowCheckBox = true;
            this.dateNotizBis.Checked = false;
            this.dateNotizBis.ValueChanged += new System.EventHandler(this.dateNotizBis_ValueChanged);
            // 
            // linkLabel5
            // 
            this.linkLabel5.AutoSize = true;
            this.linkLabel5.Location = new System.Drawing.Point(8, 190);
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Text = "Reset";
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // gbSearchKombi
            // 
            this.gbSearchKombi.Controls.Add(this.grid_KombiSuche);
            this.gbSearchKombi.Controls.Add(this.btn_AbfrAus);
            this.gbSearchKombi.Controls.Add(this.btn_aktAbfsp);
            this.gbSearchKombi.Controls.Add(this.cb_spEigene);
            this.gbSearchKombi.Controls.Add(this.linkLabel3);
            this.gbSearchKombi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSearchKombi.Name = "gbSearchKombi";
            this.gbSearchKombi.Size = new System.Drawing.Size(978, 190);
            this.gbSearchKombi.TabIndex = 0;
            this.gbSearchKombi.TabStop = false;
            this.gbSearchKombi.Text = "Saved queries";
            // 
            // grid_KombiSuche
            // 
            this.grid_KombiSuche.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grid_KombiSuche.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid_KombiSuche.Location = new System.Drawing.Point(6, 19);
            this.grid_KombiSuche.Name = "grid_KombiSuche";
            this.grid_KombiSuche.Size = new System.Drawing.Size(780, 165);
            this.grid_KombiSuche.TabIndex = 0;
            this.grid_KombiSuche.ContextMenuStrip = this.cMnuKombiSuche;
            this.grid_KombiSuche.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.grid_KombiSuche_RowsRemoved);
            // 
            // btn_AbfrAus
            // 
            this.btn_AbfrAus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_AbfrAus.Location = new System.Drawing.Point(792, 19);
            this.btn_AbfrAus.Name = "btn_AbfrAus";
            this.btn_AbfrAus.Size = new System.Drawing.Size(180, 23);
            this.btn_AbfrAus.Text = "Run queries";
            this.btn_AbfrAus.UseVisualStyleBackColor = true;
            this.btn_AbfrAus.Click += new System.EventHandler(this.btn_AbfrAus_Click);
            // 
            // btn_aktAbfsp
            // 
            this.btn_aktAbfsp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_aktAbfsp.Location = new System.Drawing.Point(792, 48);
            this.btn_aktAbfsp.Name = "btn_aktAbfsp";
            this.btn_aktAbfsp.Size = new System.Drawing.Size(180, 23);
            this.btn_aktAbfsp.Text = "Save current search...";
            this.btn_aktAbfsp.UseVisualStyleBackColor = true;
            this.btn_aktAbfsp.Click += new System.EventHandler(this.btn_aktAbfsp_Click);
            // 
            // cb_spEigene
            // 
            this.cb_spEigene.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cb_spEigene.AutoSize = true;
            this.cb_spEigene.Location = new System.Drawing.Point(792, 80);
            this.cb_spEigene.Name = "cb_spEigene";
            this.cb_spEigene.Text = "Only my queries";
            this.cb_spEigene.CheckedChanged += new System.EventHandler(this.cb_spEigene_CheckedChanged);
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(792, 105);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Text = "Reset";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            this.linkLabel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // cMnuSQL
            // 
            this.cMnuSQL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuGleich, this.mnuLikeStart, this.mnuUngleich, this.mnuSounds });
            this.cMnuSQL.Name = "cMnuSQL";
            this.cMnuSQL.Opening += new System.ComponentModel.CancelEventHandler(this.cMnuSQL_Opening);
            // 
            // mnuGleich
            // 
            this.mnuGleich.Name = "mnuGleich";
            this.mnuGleich.Text = "equals";
            this.mnuGleich.Click += new System.EventHandler(this.mnuSQLOperator_Click);
            this.mnuGleich.Tag = "=";
            // 
            // mnuLikeStart
            // 
            this.mnuLikeStart.Name = "mnuLikeStart";
            this.mnuLikeStart.Text = "starts with";
            this.mnuLikeStart.Click += new System.EventHandler(this.mnuSQLOperator_Click);
            this.mnuLikeStart.Tag = "like";
            // 
            // mnuUngleich
            // 
            this.mnuUngleich.Name = "mnuUngleich";
            this.mnuUngleich.Text = "not equal";
            this.mnuUngleich.Click += new System.EventHandler(this.mnuSQLOperator_Click);
            this.mnuUngleich.Tag = "<>";
            // 
            // mnuSounds
            // 
            this.mnuSounds.Name = "mnuSounds";
            this.mnuSounds.Text = "sounds like";
            this.mnuSounds.Click += new System.EventHandler(this.mnuSQLOperator_Click);
            this.mnuSounds.Tag = "soundex";
            // 
            // cMnuSerienBrief
            // 
            this.cMnuSerienBrief.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.diesenSerienbriefLoeschenToolStripMenuItem });
            this.cMnuSerienBrief.Name = "cMnuSerienBrief";
            // 
            // diesenSerienbriefLoeschenToolStripMenuItem
            // 
            this.diesenSerienbriefLoeschenToolStripMenuItem.Name = "diesenSerienbriefLoeschenToolStripMenuItem";
            this.diesenSerienbriefLoeschenToolStripMenuItem.Text = "Delete this serial letter";
            this.diesenSerienbriefLoeschenToolStripMenuItem.Click += new System.EventHandler(this.diesenSerienbriefLoeschenToolStripMenuItem_Click);
            // 
            // cMnuKombiSuche
            // 
            this.cMnuKombiSuche.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.dieseAbfrageEndgültigLöschenToolStripMenuItem, this.toolStripSeparator1, this.bezeichnungDieserAbfrageÄndernToolStripMenuItem, this.geänderteAbfrageSpeichernToolStripMenuItem, this.selektierteAbfrageZurBearbeitungLadenToolStripMenuItem, this.toolStripSeparator2, this.ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem, this.toolStripComboBox1, this.mItemSBrieferstellen });
            this.cMnuKombiSuche.Name = "cMnuKombiSuche";
            this.cMnuKombiSuche.Opening += new System.ComponentModel.CancelEventHandler(this.cMnuKombiSuche_Opening);
            // 
            // dieseAbfrageEndgültigLöschenToolStripMenuItem
            // 
            this.dieseAbfrageEndgültigLöschenToolStripMenuItem.Name = "dieseAbfrageEndgültigLöschenToolStripMenuItem";
            this.dieseAbfrageEndgültigLöschenToolStripMenuItem.Text = "Delete this query for good";
            this.dieseAbfrageEndgültigLöschenToolStripMenuItem.Click += new System.EventHandler(this.dieseAbfrageEndgültigLöschenToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // bezeichnungDieserAbfrageÄndernToolStripMenuItem
            // 
            this.bezeichnungDieserAbfrageÄndernToolStripMenuItem.Name = "bezeichnungDieserAbfrageÄndernToolStripMenuItem";
            this.bezeichnungDieserAbfrageÄndernToolStripMenuItem.Text = "Rename this query";
            this.bezeichnungDieserAbfrageÄndernToolStripMenuItem.Click += new System.EventHandler(this.bezeichnungDieserAbfrageÄndernToolStripMenuItem_Click);
            // 
            // geänderteAbfrageSpeichernToolStripMenuItem
            // 
            this.geänderteAbfrageSpeichernToolStripMenuItem.Name = "geänderteAbfrageSpeichernToolStripMenuItem";
            this.geänderteAbfrageSpeichernToolStripMenuItem.Text = "Save the changed query";
            this.geänderteAbfrageSpeichernToolStripMenuItem.Click += new System.EventHandler(this.geänderteAbfrageSpeichernToolStripMenuItem_Click);
            // 
            // selektierteAbfrageZurBearbeitungLadenToolStripMenuItem
            // 
            this.selektierteAbfrageZurBearbeitungLadenToolStripMenuItem.Name = "selektierteAbfrageZurBearbeitungLadenToolStripMenuItem";
            this.selektierteAbfrageZurBearbeitungLadenToolStripMenuItem.Text = "Load the query for editing";
            this.selektierteAbfrageZurBearbeitungLadenToolStripMenuItem.Click += new System.EventHandler(this.selektierteAbfrageZurBearbeitungLadenToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem
            // 
            this.ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem.Name = "ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem";
            this.ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem.Text = "Run this query alone";
            this.ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem.Click += new System.EventHandler(this.ausführenDiesenVerteilerSeperatJetztAbfragenToolStripMenuItem_Click);
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(200, 23);
            // 
            // mItemSBrieferstellen
            // 
            this.mItemSBrieferstellen.Name = "mItemSBrieferstellen";
            this.mItemSBrieferstellen.Text = "Create serial letter";
            this.mItemSBrieferstellen.Click += new System.EventHandler(this.mItemSBrieferstellen_Click);
            // 
            // cMnuErgebnisliste
            // 
            this.cMnuErgebnisliste.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cMnuOpen, this.cMnuMail, this.cMnuLetter, this.selektierteZeilenEntfernenToolStripMenuItem });
            this.cMnuErgebnisliste.Name = "cMnuErgebnisliste";
            this.cMnuErgebnisliste.Opening += new System.ComponentModel.CancelEventHandler(this.cMnuErgebnisliste_Opening);
            // 
            // cMnuOpen
            // 
            this.cMnuOpen.Name = "cMnuOpen";
            this.cMnuOpen.Text = "Open details";
            this.cMnuOpen.Click += new System.EventHandler(this.pToolStripMenuItem_Click);
            // 
            // cMnuMail
            // 
            this.cMnuMail.Name = "cMnuMail";
            this.cMnuMail.Text = "Add e-mail addresses";
            this.cMnuMail.Click += new System.EventHandler(this.cMnuMail_Click);
            // 
            // cMnuLetter
            // 
            this.cMnuLetter.Name = "cMnuLetter";
            this.cMnuLetter.Text = "Letter";
            this.cMnuLetter.Click += new System.EventHandler(this.cMnuLetter_Click);
            // 
            // selektierteZeilenEntfernenToolStripMenuItem
            // 
            this.selektierteZeilenEntfernenToolStripMenuItem.Name = "selektierteZeilenEntfernenToolStripMenuItem";
            this.selektierteZeilenEntfernenToolStripMenuItem.Text = "Remove selected rows from the list";
            this.selektierteZeilenEntfernenToolStripMenuItem.Click += new System.EventHandler(this.selektierteZeilenEntfernenToolStripMenuItem_Click);
            // 
            // ctxColHeader
            // 
            this.ctxColHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnEditColsToolStripMenuItem });
            this.ctxColHeader.Name = "ctxColHeader";
            // 
            // btnEditColsToolStripMenuItem
            // 
            this.btnEditColsToolStripMenuItem.Name = "btnEditColsToolStripMenuItem";
            this.btnEditColsToolStripMenuItem.Text = "Output fields...";
            this.btnEditColsToolStripMenuItem.Click += new System.EventHandler(this.ausgabefelderToolStripMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmPersSuche
            // 
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "frmPersSuche";
            this.Size = new System.Drawing.Size(1000, 700);
            this.Load += new System.EventHandler(this.frmSuchePers_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKeyDown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPersSuche_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.cbo_Land.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_ZusatzinfoSuche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_KombiSuche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ctxColHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.cMnuErgebnisliste.ResumeLayout(false);
            this.cMnuKombiSuche.ResumeLayout(false);
            this.cMnuSerienBrief.ResumeLayout(false);
            this.cMnuSQL.ResumeLayout(false);
            this.gbSearchKombi.ResumeLayout(false);
            this.gbSearchKombi.PerformLayout();
            this.gbSearchNote.ResumeLayout(false);
            this.gbSearchNote.PerformLayout();
            this.gbSearchZusatz.ResumeLayout(false);
            this.gbSearchZusatz.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tpGenerator.ResumeLayout(false);
            this.tpKontakte.ResumeLayout(false);
            this.tpDispo.ResumeLayout(false);
            this.tabPersSuche.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
