namespace Jalbeno.Kontakt.Vertraege
{
    partial class frmVertragsSuche
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVertragsSuche));
            this.mnuSpielzeiten = new System.Windows.Forms.ContextMenuStrip();
            this.mnuInsertSpielzeit = new System.Windows.Forms.ToolStripMenuItem();
            this.grpAllgemein = new System.Windows.Forms.GroupBox();
            this.cboVertragsstatus = new DevExpress.XtraEditors.LookUpEdit();
            this.cboVertragsarten = new DevExpress.XtraEditors.LookUpEdit();
            this.cboPersonen = new DevExpress.XtraEditors.LookUpEdit();
            this.chkContractsToEdit = new System.Windows.Forms.CheckBox();
            this.txtContractNumber = new System.Windows.Forms.TextBox();
            this.lblContractNumber = new System.Windows.Forms.Label();
            this.dtpVon = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.dtpBis = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.lblDatumBis = new System.Windows.Forms.LinkLabel();
            this.lblDatumVon = new System.Windows.Forms.LinkLabel();
            this.lblVertragsstatus = new System.Windows.Forms.Label();
            this.lblPerson = new System.Windows.Forms.Label();
            this.lblVertragsart = new System.Windows.Forms.Label();
            this.btnSuchen = new System.Windows.Forms.Button();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tsContractActions = new System.Windows.Forms.ToolStrip();
            this.btnNewContract = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDeleteContract = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrintContractlist = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPrintListOrDocuments = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSetNextContractStatus = new System.Windows.Forms.ToolStripButton();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cboBereiche = new Jalbeno.Framework.Forms.Controls.LookUpEditToolStripItem();
            this.grpDispo = new System.Windows.Forms.GroupBox();
            this.cboContractDateState = new DevExpress.XtraEditors.LookUpEdit();
            this.cboRollen = new DevExpress.XtraEditors.LookUpEdit();
            this.cboWerke = new DevExpress.XtraEditors.LookUpEdit();
            this.lblContractDateState = new System.Windows.Forms.Label();
            this.lblWerk = new System.Windows.Forms.Label();
            this.lblRolle = new System.Windows.Forms.Label();
            this.grpPerso = new System.Windows.Forms.GroupBox();
            this.cboPersoProductionfilter = new DevExpress.XtraEditors.LookUpEdit();
            this.cboArbeitsbereiche = new DevExpress.XtraEditors.LookUpEdit();
            this.cboAbteilungen = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPersoProductionfilter = new System.Windows.Forms.Label();
            this.lblArbeitsbereiche = new System.Windows.Forms.Label();
            this.lblAbteilung = new System.Windows.Forms.Label();
            this.grpChor = new System.Windows.Forms.GroupBox();
            this.cboChoirProduction = new DevExpress.XtraEditors.LookUpEdit();
            this.cboStimmgruppen = new DevExpress.XtraEditors.LookUpEdit();
            this.cboChor = new DevExpress.XtraEditors.LookUpEdit();
            this.lblChoirProduction = new System.Windows.Forms.Label();
            this.lblStimmgruppe = new System.Windows.Forms.Label();
            this.lblChor = new System.Windows.Forms.Label();
            this.grpOrchestra = new System.Windows.Forms.GroupBox();
            this.cboOrchestraProduction = new DevExpress.XtraEditors.LookUpEdit();
            this.cboWorkarea = new DevExpress.XtraEditors.LookUpEdit();
            this.cboOrchestraDepartment = new DevExpress.XtraEditors.LookUpEdit();
            this.lblOrchestraProduction = new System.Windows.Forms.Label();
            this.lblOrchestraWorkArea = new System.Windows.Forms.Label();
            this.lblOrchestraDepartment = new System.Windows.Forms.Label();
            this.ctrlVertragsListe = new ctrlVertragsListe();
            this.mnuSpielzeiten.SuspendLayout();
            this.grpAllgemein.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboVertragsstatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboVertragsarten.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPersonen.Properties)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tsContractActions.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.grpDispo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractDateState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRollen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWerke.Properties)).BeginInit();
            this.grpPerso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPersoProductionfilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboArbeitsbereiche.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAbteilungen.Properties)).BeginInit();
            this.grpChor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboChoirProduction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStimmgruppen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboChor.Properties)).BeginInit();
            this.grpOrchestra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrchestraProduction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWorkarea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrchestraDepartment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuSpielzeiten
            // 
            this.mnuSpielzeiten.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInsertSpielzeit});
            this.mnuSpielzeiten.Name = "mnuSpielzeiten";
            resources.ApplyResources(this.mnuSpielzeiten, "mnuSpielzeiten");
            this.mnuSpielzeiten.Opening += new System.ComponentModel.CancelEventHandler(this.mnuSpielzeiten_Opening);
            // 
            // mnuInsertSpielzeit
            // 
            this.mnuInsertSpielzeit.Name = "mnuInsertSpielzeit";
            resources.ApplyResources(this.mnuInsertSpielzeit, "mnuInsertSpielzeit");
            // 
            // grpAllgemein
            // 
            this.grpAllgemein.Controls.Add(this.cboVertragsstatus);
            this.grpAllgemein.Controls.Add(this.cboVertragsarten);
            this.grpAllgemein.Controls.Add(this.cboPersonen);
            this.grpAllgemein.Controls.Add(this.chkContractsToEdit);
            this.grpAllgemein.Controls.Add(this.txtContractNumber);
            this.grpAllgemein.Controls.Add(this.lblContractNumber);
            this.grpAllgemein.Controls.Add(this.dtpVon);
            this.grpAllgemein.Controls.Add(this.dtpBis);
            this.grpAllgemein.Controls.Add(this.lblDatumBis);
            this.grpAllgemein.Controls.Add(this.lblDatumVon);
            this.grpAllgemein.Controls.Add(this.lblVertragsstatus);
            this.grpAllgemein.Controls.Add(this.lblPerson);
            this.grpAllgemein.Controls.Add(this.lblVertragsart);
            resources.ApplyResources(this.grpAllgemein, "grpAllgemein");
            this.grpAllgemein.Name = "grpAllgemein";
            this.grpAllgemein.TabStop = false;
            // 
            // cboVertragsstatus
            // 
            resources.ApplyResources(this.cboVertragsstatus, "cboVertragsstatus");
            this.cboVertragsstatus.Name = "cboVertragsstatus";
            this.cboVertragsstatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboVertragsstatus.Properties.Buttons"))))});
            this.cboVertragsstatus.EditValueChanged += new System.EventHandler(this.cboVertragsstatus_EditValueChanged);
            // 
            // cboVertragsarten
            // 
            resources.ApplyResources(this.cboVertragsarten, "cboVertragsarten");
            this.cboVertragsarten.Name = "cboVertragsarten";
            this.cboVertragsarten.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboVertragsarten.Properties.Buttons"))))});
            this.cboVertragsarten.EditValueChanged += new System.EventHandler(this.cboVertragsarten_EditValueChanged);
            // 
            // cboPersonen
            // 
            resources.ApplyResources(this.cboPersonen, "cboPersonen");
            this.cboPersonen.Name = "cboPersonen";
            this.cboPersonen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPersonen.Properties.Buttons"))))});
            this.cboPersonen.EditValueChanged += new System.EventHandler(this.cboPersonen_EditValueChanged);
            // 
            // chkContractsToEdit
            // 
            resources.ApplyResources(this.chkContractsToEdit, "chkContractsToEdit");
            this.chkContractsToEdit.Name = "chkContractsToEdit";
            this.chkContractsToEdit.UseVisualStyleBackColor = true;
            this.chkContractsToEdit.CheckedChanged += new System.EventHandler(this.chkContractsToEdit_CheckedChanged);
            // 
            // txtContractNumber
            // 
            resources.ApplyResources(this.txtContractNumber, "txtContractNumber");
            this.txtContractNumber.Name = "txtContractNumber";
            // 
            // lblContractNumber
            // 
            resources.ApplyResources(this.lblContractNumber, "lblContractNumber");
            this.lblContractNumber.Name = "lblContractNumber";
            // 
            // dtpVon
            // 
            this.dtpVon.AllowNullValue = true;
            resources.ApplyResources(this.dtpVon, "dtpVon");
            this.dtpVon.Name = "dtpVon";
            this.dtpVon.Value = null;
            this.dtpVon.ValueHasChanged += new System.EventHandler(this.dtpVon_ValueChanged);
            // 
            // dtpBis
            // 
            this.dtpBis.AllowNullValue = true;
            resources.ApplyResources(this.dtpBis, "dtpBis");
            this.dtpBis.Name = "dtpBis";
            this.dtpBis.Value = null;
            this.dtpBis.ValueHasChanged += new System.EventHandler(this.dtpBis_ValueChanged);
            // 
            // lblDatumBis
            // 
            resources.ApplyResources(this.lblDatumBis, "lblDatumBis");
            this.lblDatumBis.Name = "lblDatumBis";
            this.lblDatumBis.TabStop = true;
            this.lblDatumBis.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDatumBis_LinkClicked);
            // 
            // lblDatumVon
            // 
            resources.ApplyResources(this.lblDatumVon, "lblDatumVon");
            this.lblDatumVon.Name = "lblDatumVon";
            this.lblDatumVon.TabStop = true;
            this.lblDatumVon.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDatumVon_LinkClicked);
            // 
            // lblVertragsstatus
            // 
            resources.ApplyResources(this.lblVertragsstatus, "lblVertragsstatus");
            this.lblVertragsstatus.Name = "lblVertragsstatus";
            // 
            // lblPerson
            // 
            resources.ApplyResources(this.lblPerson, "lblPerson");
            this.lblPerson.Name = "lblPerson";
            // 
            // lblVertragsart
            // 
            resources.ApplyResources(this.lblVertragsart, "lblVertragsart");
            this.lblVertragsart.Name = "lblVertragsart";
            // 
            // btnSuchen
            // 
            resources.ApplyResources(this.btnSuchen, "btnSuchen");
            this.btnSuchen.Name = "btnSuchen";
            this.btnSuchen.UseVisualStyleBackColor = true;
            this.btnSuchen.Click += new System.EventHandler(this.btnSuchen_Click);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.btnSuchen);
            resources.ApplyResources(this.pnlSearch, "pnlSearch");
            this.pnlSearch.Name = "pnlSearch";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ctrlVertragsListe);
            this.panel2.Controls.Add(this.tsContractActions);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tsContractActions
            // 
            resources.ApplyResources(this.tsContractActions, "tsContractActions");
            this.tsContractActions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsContractActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewContract,
            this.toolStripSeparator1,
            this.btnDeleteContract,
            this.toolStripSeparator2,
            this.btnPrintContractlist,
            this.tsbtnPrintListOrDocuments,
            this.toolStripSeparator3,
            this.tsbtnSetNextContractStatus});
            this.tsContractActions.Name = "tsContractActions";
            // 
            // btnNewContract
            // 
            resources.ApplyResources(this.btnNewContract, "btnNewContract");
            this.btnNewContract.Name = "btnNewContract";
            this.btnNewContract.Click += new System.EventHandler(this.btnNewContract_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnDeleteContract
            // 
            resources.ApplyResources(this.btnDeleteContract, "btnDeleteContract");
            this.btnDeleteContract.Name = "btnDeleteContract";
            this.btnDeleteContract.Click += new System.EventHandler(this.btnDeleteContract_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // btnPrintContractlist
            // 
            resources.ApplyResources(this.btnPrintContractlist, "btnPrintContractlist");
            this.btnPrintContractlist.Name = "btnPrintContractlist";
            this.btnPrintContractlist.Click += new System.EventHandler(this.btnPrintContractlist_Click);
            // 
            // tsbtnPrintListOrDocuments
            // 
            resources.ApplyResources(this.tsbtnPrintListOrDocuments, "tsbtnPrintListOrDocuments");
            this.tsbtnPrintListOrDocuments.Name = "tsbtnPrintListOrDocuments";
            this.tsbtnPrintListOrDocuments.ButtonClick += new System.EventHandler(this.btnPrintContractlist_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbtnSetNextContractStatus
            // 
            this.tsbtnSetNextContractStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbtnSetNextContractStatus, "tsbtnSetNextContractStatus");
            this.tsbtnSetNextContractStatus.Name = "tsbtnSetNextContractStatus";
            this.tsbtnSetNextContractStatus.Click += new System.EventHandler(this.tsbtnSetNextContractStatus_Click);
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cboBereiche});
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // cboBereiche
            // 
            this.cboBereiche.Name = "cboBereiche";
            resources.ApplyResources(this.cboBereiche, "cboBereiche");
            // 
            // grpDispo
            // 
            this.grpDispo.Controls.Add(this.cboContractDateState);
            this.grpDispo.Controls.Add(this.cboRollen);
            this.grpDispo.Controls.Add(this.cboWerke);
            this.grpDispo.Controls.Add(this.lblContractDateState);
            this.grpDispo.Controls.Add(this.lblWerk);
            this.grpDispo.Controls.Add(this.lblRolle);
            resources.ApplyResources(this.grpDispo, "grpDispo");
            this.grpDispo.Name = "grpDispo";
            this.grpDispo.TabStop = false;
            // 
            // cboContractDateState
            // 
            resources.ApplyResources(this.cboContractDateState, "cboContractDateState");
            this.cboContractDateState.Name = "cboContractDateState";
            this.cboContractDateState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboContractDateState.Properties.Buttons"))))});
            this.cboContractDateState.EditValueChanged += new System.EventHandler(this.cboContractDateState_EditValueChanged);
            // 
            // cboRollen
            // 
            resources.ApplyResources(this.cboRollen, "cboRollen");
            this.cboRollen.Name = "cboRollen";
            this.cboRollen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboRollen.Properties.Buttons"))))});
            this.cboRollen.EditValueChanged += new System.EventHandler(this.cboRollen_EditValueChanged);
            // 
            // cboWerke
            // 
            resources.ApplyResources(this.cboWerke, "cboWerke");
            this.cboWerke.Name = "cboWerke";
            this.cboWerke.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboWerke.Properties.Buttons"))))});
            this.cboWerke.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cboWerke_QueryPopUp);
            this.cboWerke.EditValueChanged += new System.EventHandler(this.cboWerke_EditValueChanged);
            // 
            // lblContractDateState
            // 
            resources.ApplyResources(this.lblContractDateState, "lblContractDateState");
            this.lblContractDateState.Name = "lblContractDateState";
            // 
            // lblWerk
            // 
            resources.ApplyResources(this.lblWerk, "lblWerk");
            this.lblWerk.Name = "lblWerk";
            // 
            // lblRolle
            // 
            resources.ApplyResources(this.lblRolle, "lblRolle");
            this.lblRolle.Name = "lblRolle";
            // 
            // grpPerso
            // 
            this.grpPerso.Controls.Add(this.cboPersoProductionfilter);
            this.grpPerso.Controls.Add(this.cboArbeitsbereiche);
            this.grpPerso.Controls.Add(this.cboAbteilungen);
            this.grpPerso.Controls.Add(this.lblPersoProductionfilter);
            this.grpPerso.Controls.Add(this.lblArbeitsbereiche);
            this.grpPerso.Controls.Add(this.lblAbteilung);
            resources.ApplyResources(this.grpPerso, "grpPerso");
            this.grpPerso.Name = "grpPerso";
            this.grpPerso.TabStop = false;
            // 
            // cboPersoProductionfilter
            // 
            resources.ApplyResources(this.cboPersoProductionfilter, "cboPersoProductionfilter");
            this.cboPersoProductionfilter.Name = "cboPersoProductionfilter";
            this.cboPersoProductionfilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPersoProductionfilter.Properties.Buttons"))))});
            this.cboPersoProductionfilter.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cboPersoProductionfilter_QueryPopUp);
            this.cboPersoProductionfilter.EditValueChanged += new System.EventHandler(this.cboPersoProductionfilter_SelectedValueChanged);
            // 
            // cboArbeitsbereiche
            // 
            resources.ApplyResources(this.cboArbeitsbereiche, "cboArbeitsbereiche");
            this.cboArbeitsbereiche.Name = "cboArbeitsbereiche";
            this.cboArbeitsbereiche.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboArbeitsbereiche.Properties.Buttons"))))});
            this.cboArbeitsbereiche.EditValueChanged += new System.EventHandler(this.cboArbeitsbereiche_EditValueChanged);
            // 
            // cboAbteilungen
            // 
            resources.ApplyResources(this.cboAbteilungen, "cboAbteilungen");
            this.cboAbteilungen.Name = "cboAbteilungen";
            this.cboAbteilungen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboAbteilungen.Properties.Buttons"))))});
            this.cboAbteilungen.EditValueChanged += new System.EventHandler(this.cboAbteilungen_EditValueChanged);
            // 
            // lblPersoProductionfilter
            // 
            resources.ApplyResources(this.lblPersoProductionfilter, "lblPersoProductionfilter");
            this.lblPersoProductionfilter.Name = "lblPersoProductionfilter";
            // 
            // lblArbeitsbereiche
            // 
            resources.ApplyResources(this.lblArbeitsbereiche, "lblArbeitsbereiche");
            this.lblArbeitsbereiche.Name = "lblArbeitsbereiche";
            // 
            // lblAbteilung
            // 
            resources.ApplyResources(this.lblAbteilung, "lblAbteilung");
            this.lblAbteilung.Name = "lblAbteilung";
            // 
            // grpChor
            // 
            this.grpChor.Controls.Add(this.cboChoirProduction);
            this.grpChor.Controls.Add(this.cboStimmgruppen);
            this.grpChor.Controls.Add(this.cboChor);
            this.grpChor.Controls.Add(this.lblChoirProduction);
            this.grpChor.Controls.Add(this.lblStimmgruppe);
            this.grpChor.Controls.Add(this.lblChor);
            resources.ApplyResources(this.grpChor, "grpChor");
            this.grpChor.Name = "grpChor";
            this.grpChor.TabStop = false;
            // 
            // cboChoirProduction
            // 
            resources.ApplyResources(this.cboChoirProduction, "cboChoirProduction");
            this.cboChoirProduction.Name = "cboChoirProduction";
            this.cboChoirProduction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboChoirProduction.Properties.Buttons"))))});
            this.cboChoirProduction.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cboChoirProduction_QueryPopUp);
            this.cboChoirProduction.EditValueChanged += new System.EventHandler(this.cboChoirProduction_EditValueChanged);
            // 
            // cboStimmgruppen
            // 
            resources.ApplyResources(this.cboStimmgruppen, "cboStimmgruppen");
            this.cboStimmgruppen.Name = "cboStimmgruppen";
            this.cboStimmgruppen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboStimmgruppen.Properties.Buttons"))))});
            this.cboStimmgruppen.EditValueChanged += new System.EventHandler(this.cboStimmgruppe_EditValueChanged);
            // 
            // cboChor
            // 
            resources.ApplyResources(this.cboChor, "cboChor");
            this.cboChor.Name = "cboChor";
            this.cboChor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboChor.Properties.Buttons"))))});
            this.cboChor.EditValueChanged += new System.EventHandler(this.cboChor_EditValueChanged);
            // 
            // lblChoirProduction
            // 
            resources.ApplyResources(this.lblChoirProduction, "lblChoirProduction");
            this.lblChoirProduction.Name = "lblChoirProduction";
            // 
            // lblStimmgruppe
            // 
            resources.ApplyResources(this.lblStimmgruppe, "lblStimmgruppe");
            this.lblStimmgruppe.Name = "lblStimmgruppe";
            // 
            // lblChor
            // 
            resources.ApplyResources(this.lblChor, "lblChor");
            this.lblChor.Name = "lblChor";
            // 
            // grpOrchestra
            // 
            this.grpOrchestra.Controls.Add(this.cboOrchestraProduction);
            this.grpOrchestra.Controls.Add(this.cboWorkarea);
            this.grpOrchestra.Controls.Add(this.cboOrchestraDepartment);
            this.grpOrchestra.Controls.Add(this.lblOrchestraProduction);
            this.grpOrchestra.Controls.Add(this.lblOrchestraWorkArea);
            this.grpOrchestra.Controls.Add(this.lblOrchestraDepartment);
            resources.ApplyResources(this.grpOrchestra, "grpOrchestra");
            this.grpOrchestra.Name = "grpOrchestra";
            this.grpOrchestra.TabStop = false;
            // 
            // cboOrchestraProduction
            // 
            resources.ApplyResources(this.cboOrchestraProduction, "cboOrchestraProduction");
            this.cboOrchestraProduction.Name = "cboOrchestraProduction";
            this.cboOrchestraProduction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboOrchestraProduction.Properties.Buttons"))))});
            this.cboOrchestraProduction.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cboOrchestraProduction_QueryPopUp);
            this.cboOrchestraProduction.EditValueChanged += new System.EventHandler(this.cboOrchestraProduction_EditValueChanged);
            // 
            // cboWorkarea
            // 
            resources.ApplyResources(this.cboWorkarea, "cboWorkarea");
            this.cboWorkarea.Name = "cboWorkarea";
            this.cboWorkarea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboWorkarea.Properties.Buttons"))))});
            this.cboWorkarea.EditValueChanged += new System.EventHandler(this.cboWorkarea_EditValueChanged);
            // 
            // cboOrchestraDepartment
            // 
            resources.ApplyResources(this.cboOrchestraDepartment, "cboOrchestraDepartment");
            this.cboOrchestraDepartment.Name = "cboOrchestraDepartment";
            this.cboOrchestraDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboOrchestraDepartment.Properties.Buttons"))))});
            this.cboOrchestraDepartment.EditValueChanged += new System.EventHandler(this.cboOrchestraDepartment_EditValueChanged);
            // 
            // lblOrchestraProduction
            // 
            resources.ApplyResources(this.lblOrchestraProduction, "lblOrchestraProduction");
            this.lblOrchestraProduction.Name = "lblOrchestraProduction";
            // 
            // lblOrchestraWorkArea
            // 
            resources.ApplyResources(this.lblOrchestraWorkArea, "lblOrchestraWorkArea");
            this.lblOrchestraWorkArea.Name = "lblOrchestraWorkArea";
            // 
            // lblOrchestraDepartment
            // 
            resources.ApplyResources(this.lblOrchestraDepartment, "lblOrchestraDepartment");
            this.lblOrchestraDepartment.Name = "lblOrchestraDepartment";
            // 
            // ctrlVertragsListe
            // 
            this.ctrlVertragsListe.Caption = "Suchergebnisse:";
            resources.ApplyResources(this.ctrlVertragsListe, "ctrlVertragsListe");
            this.ctrlVertragsListe.Name = "ctrlVertragsListe";
            this.ctrlVertragsListe.ShowErrors = true;
            this.ctrlVertragsListe.Vertraege = null;
            // 
            // frmVertragsSuche
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.grpOrchestra);
            this.Controls.Add(this.grpChor);
            this.Controls.Add(this.grpPerso);
            this.Controls.Add(this.grpDispo);
            this.Controls.Add(this.grpAllgemein);
            this.Controls.Add(this.toolStrip);
            this.Name = "frmVertragsSuche";
            this.Load += new System.EventHandler(this.frmVertragsSuche_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmVertragsSuche_HelpRequested);
            this.mnuSpielzeiten.ResumeLayout(false);
            this.grpAllgemein.ResumeLayout(false);
            this.grpAllgemein.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboVertragsstatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboVertragsarten.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPersonen.Properties)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tsContractActions.ResumeLayout(false);
            this.tsContractActions.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.grpDispo.ResumeLayout(false);
            this.grpDispo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractDateState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboRollen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWerke.Properties)).EndInit();
            this.grpPerso.ResumeLayout(false);
            this.grpPerso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPersoProductionfilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboArbeitsbereiche.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboAbteilungen.Properties)).EndInit();
            this.grpChor.ResumeLayout(false);
            this.grpChor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboChoirProduction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStimmgruppen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboChor.Properties)).EndInit();
            this.grpOrchestra.ResumeLayout(false);
            this.grpOrchestra.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrchestraProduction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWorkarea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrchestraDepartment.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip mnuSpielzeiten;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertSpielzeit;
        private System.Windows.Forms.GroupBox grpAllgemein;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpVon;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpBis;
        private System.Windows.Forms.LinkLabel lblDatumBis;
        private System.Windows.Forms.LinkLabel lblDatumVon;
        private System.Windows.Forms.Label lblVertragsstatus;
        private System.Windows.Forms.Label lblPerson;
        private System.Windows.Forms.Label lblVertragsart;
        private System.Windows.Forms.Button btnSuchen;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.Panel panel2;
        private ctrlVertragsListe ctrlVertragsListe;
        private System.Windows.Forms.ToolStrip tsContractActions;
        private System.Windows.Forms.ToolStripButton btnNewContract;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnDeleteContract;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.GroupBox grpDispo;
        private System.Windows.Forms.Label lblContractDateState;
        private System.Windows.Forms.Label lblWerk;
        private System.Windows.Forms.Label lblRolle;
        private System.Windows.Forms.GroupBox grpPerso;
        private System.Windows.Forms.Label lblArbeitsbereiche;
        private System.Windows.Forms.Label lblAbteilung;
        private System.Windows.Forms.GroupBox grpChor;
        private System.Windows.Forms.Label lblStimmgruppe;
        private System.Windows.Forms.Label lblChor;
        private System.Windows.Forms.TextBox txtContractNumber;
        private System.Windows.Forms.Label lblContractNumber;
        private System.Windows.Forms.GroupBox grpOrchestra;
        private System.Windows.Forms.Label lblOrchestraWorkArea;
        private System.Windows.Forms.Label lblOrchestraDepartment;
        private System.Windows.Forms.Label lblPersoProductionfilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbtnSetNextContractStatus;
        private System.Windows.Forms.CheckBox chkContractsToEdit;
        private System.Windows.Forms.Label lblChoirProduction;
        private System.Windows.Forms.Label lblOrchestraProduction;
        private DevExpress.XtraEditors.LookUpEdit cboVertragsstatus;
        private DevExpress.XtraEditors.LookUpEdit cboVertragsarten;
        private DevExpress.XtraEditors.LookUpEdit cboPersonen;
        private DevExpress.XtraEditors.LookUpEdit cboContractDateState;
        private DevExpress.XtraEditors.LookUpEdit cboRollen;
        private DevExpress.XtraEditors.LookUpEdit cboWerke;
        private DevExpress.XtraEditors.LookUpEdit cboPersoProductionfilter;
        private DevExpress.XtraEditors.LookUpEdit cboArbeitsbereiche;
        private DevExpress.XtraEditors.LookUpEdit cboAbteilungen;
        private DevExpress.XtraEditors.LookUpEdit cboChoirProduction;
        private DevExpress.XtraEditors.LookUpEdit cboStimmgruppen;
        private DevExpress.XtraEditors.LookUpEdit cboChor;
        private DevExpress.XtraEditors.LookUpEdit cboOrchestraProduction;
        private DevExpress.XtraEditors.LookUpEdit cboWorkarea;
        private DevExpress.XtraEditors.LookUpEdit cboOrchestraDepartment;
        private Jalbeno.Framework.Forms.Controls.LookUpEditToolStripItem cboBereiche;
        private System.Windows.Forms.ToolStripButton btnPrintContractlist;
        private System.Windows.Forms.ToolStripSplitButton tsbtnPrintListOrDocuments;
    }
}
