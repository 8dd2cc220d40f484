namespace Jalbeno.Kontakt.Contracts
{
	partial class frmAddContract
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddContract));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAbbrechen = new System.Windows.Forms.Button();
			this.lblBereich = new System.Windows.Forms.Label();
			this.pnlContent = new System.Windows.Forms.TableLayoutPanel();
			this.grpBallet = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboBallett = new DevExpress.XtraEditors.LookUpEdit();
			this.cboBalletWorkArea = new DevExpress.XtraEditors.LookUpEdit();
			this.grpChor = new System.Windows.Forms.GroupBox();
			this.lblStimmgruppe = new System.Windows.Forms.Label();
			this.lblChor = new System.Windows.Forms.Label();
			this.cboChoir = new DevExpress.XtraEditors.LookUpEdit();
			this.cboVoicePitch = new DevExpress.XtraEditors.LookUpEdit();
			this.grpOrchestra = new System.Windows.Forms.GroupBox();
			this.lblWorkarea = new System.Windows.Forms.Label();
			this.lblOrchestra = new System.Windows.Forms.Label();
			this.cboOrchestra = new DevExpress.XtraEditors.LookUpEdit();
			this.cboWorkarea = new DevExpress.XtraEditors.LookUpEdit();
			this.grpPerso = new System.Windows.Forms.GroupBox();
			this.cboDepartment = new DevExpress.XtraEditors.LookUpEdit();
			this.cboWorkCell = new DevExpress.XtraEditors.LookUpEdit();
			this.lblArbeitsbereiche = new System.Windows.Forms.Label();
			this.lblAbteilung = new System.Windows.Forms.Label();
			this.grpAllgemein = new System.Windows.Forms.GroupBox();
			this.cboContractStatus = new DevExpress.XtraEditors.LookUpEdit();
			this.cboOwner = new DevExpress.XtraEditors.LookUpEdit();
			this.cboTemplate = new DevExpress.XtraEditors.LookUpEdit();
			this.cboContractType = new DevExpress.XtraEditors.LookUpEdit();
			this.cboPerson = new DevExpress.XtraEditors.LookUpEdit();
			this.lblTemplate = new System.Windows.Forms.Label();
			this.btnCreateNewPerson = new System.Windows.Forms.Button();
			this.dtpBis = new Jalbeno.Framework.Forms.NullableDatePicker();
			this.dtpVon = new Jalbeno.Framework.Forms.NullableDatePicker();
			this.lblDatumBis = new System.Windows.Forms.LinkLabel();
			this.lblDatumVon = new System.Windows.Forms.LinkLabel();
			this.lblBesitzer = new System.Windows.Forms.Label();
			this.lblVertragsstatus = new System.Windows.Forms.Label();
			this.lblPerson = new System.Windows.Forms.Label();
			this.lblVertragsart = new System.Windows.Forms.Label();
			this.grpDispo = new System.Windows.Forms.GroupBox();
			this.cboDispoWorkArea = new DevExpress.XtraEditors.LookUpEdit();
			this.cboRole = new DevExpress.XtraEditors.LookUpEdit();
			this.cboProduction = new DevExpress.XtraEditors.LookUpEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.chkWerkunabhängig = new System.Windows.Forms.CheckBox();
			this.lblRolle = new System.Windows.Forms.Label();
			this.lblWerk = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblFeePerUnit = new System.Windows.Forms.Label();
			this.cboFeePerUnit = new DevExpress.XtraEditors.LookUpEdit();
			this.chkIsBudegtRelevant = new System.Windows.Forms.CheckBox();
			this.lblBudgetProduction = new System.Windows.Forms.Label();
			this.lblCostCenter = new System.Windows.Forms.Label();
			this.cboBudgetProduction = new DevExpress.XtraEditors.LookUpEdit();
			this.cboCostCenter = new DevExpress.XtraEditors.LookUpEdit();
			this.mnuSpielzeiten = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuInsertSpielzeit = new System.Windows.Forms.ToolStripMenuItem();
			this.cboArea = new DevExpress.XtraEditors.LookUpEdit();
			this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.errorProvider = new Jalbeno.Framework.Forms.ErrorProviderEx(this.components);
			this.nudOrchestraPos = new DevExpress.XtraEditors.SpinEdit();
			this.nudChoirPos = new DevExpress.XtraEditors.SpinEdit();
			this.pnlContent.SuspendLayout();
			this.grpBallet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboBallett.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboBalletWorkArea.Properties)).BeginInit();
			this.grpChor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboChoir.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboVoicePitch.Properties)).BeginInit();
			this.grpOrchestra.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboOrchestra.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboWorkarea.Properties)).BeginInit();
			this.grpPerso.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboWorkCell.Properties)).BeginInit();
			this.grpAllgemein.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboContractStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOwner.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboTemplate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboContractType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboPerson.Properties)).BeginInit();
			this.grpDispo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboDispoWorkArea.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboRole.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboProduction.Properties)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboFeePerUnit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboBudgetProduction.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).BeginInit();
			this.mnuSpielzeiten.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboArea.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudOrchestraPos.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChoirPos.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnAbbrechen
			// 
			resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
			this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAbbrechen.Name = "btnAbbrechen";
			this.btnAbbrechen.UseVisualStyleBackColor = true;
			this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
			// 
			// lblBereich
			// 
			resources.ApplyResources(this.lblBereich, "lblBereich");
			this.lblBereich.Name = "lblBereich";
			// 
			// pnlContent
			// 
			resources.ApplyResources(this.pnlContent, "pnlContent");
			this.pnlContent.Controls.Add(this.grpBallet, 0, 5);
			this.pnlContent.Controls.Add(this.grpChor, 0, 3);
			this.pnlContent.Controls.Add(this.grpOrchestra, 0, 4);
			this.pnlContent.Controls.Add(this.grpPerso, 0, 2);
			this.pnlContent.Controls.Add(this.grpAllgemein, 0, 0);
			this.pnlContent.Controls.Add(this.grpDispo, 0, 1);
			this.pnlContent.Controls.Add(this.panel1, 0, 6);
			this.pnlContent.Name = "pnlContent";
			// 
			// grpBallet
			// 
			this.grpBallet.Controls.Add(this.label1);
			this.grpBallet.Controls.Add(this.label2);
			this.grpBallet.Controls.Add(this.cboBallett);
			this.grpBallet.Controls.Add(this.cboBalletWorkArea);
			resources.ApplyResources(this.grpBallet, "grpBallet");
			this.grpBallet.Name = "grpBallet";
			this.grpBallet.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// cboBallett
			// 
			this.dxErrorProvider.SetIconAlignment(this.cboBallett, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			resources.ApplyResources(this.cboBallett, "cboBallett");
			this.cboBallett.Name = "cboBallett";
			this.cboBallett.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBallett.Properties.Buttons"))))});
			this.cboBallett.EditValueChanged += new System.EventHandler(this.cboBallett_EditValueChanged);
			// 
			// cboBalletWorkArea
			// 
			resources.ApplyResources(this.cboBalletWorkArea, "cboBalletWorkArea");
			this.dxErrorProvider.SetIconAlignment(this.cboBalletWorkArea, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboBalletWorkArea.Name = "cboBalletWorkArea";
			this.cboBalletWorkArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBalletWorkArea.Properties.Buttons"))))});
			this.cboBalletWorkArea.EditValueChanged += new System.EventHandler(this.cboBalletWorkArea_EditValueChanged);
			// 
			// grpChor
			// 
			this.grpChor.Controls.Add(this.nudChoirPos);
			this.grpChor.Controls.Add(this.lblStimmgruppe);
			this.grpChor.Controls.Add(this.lblChor);
			this.grpChor.Controls.Add(this.cboChoir);
			this.grpChor.Controls.Add(this.cboVoicePitch);
			resources.ApplyResources(this.grpChor, "grpChor");
			this.grpChor.Name = "grpChor";
			this.grpChor.TabStop = false;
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
			// cboChoir
			// 
			this.dxErrorProvider.SetIconAlignment(this.cboChoir, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			resources.ApplyResources(this.cboChoir, "cboChoir");
			this.cboChoir.Name = "cboChoir";
			this.cboChoir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboChoir.Properties.Buttons"))))});
			this.cboChoir.EditValueChanged += new System.EventHandler(this.cboChoir_EditValueChanged);
			// 
			// cboVoicePitch
			// 
			resources.ApplyResources(this.cboVoicePitch, "cboVoicePitch");
			this.dxErrorProvider.SetIconAlignment(this.cboVoicePitch, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboVoicePitch.Name = "cboVoicePitch";
			this.cboVoicePitch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboVoicePitch.Properties.Buttons"))))});
			this.cboVoicePitch.EditValueChanged += new System.EventHandler(this.cboVoicePitch_EditValueChanged);
			// 
			// grpOrchestra
			// 
			this.grpOrchestra.Controls.Add(this.nudOrchestraPos);
			this.grpOrchestra.Controls.Add(this.lblWorkarea);
			this.grpOrchestra.Controls.Add(this.lblOrchestra);
			this.grpOrchestra.Controls.Add(this.cboOrchestra);
			this.grpOrchestra.Controls.Add(this.cboWorkarea);
			resources.ApplyResources(this.grpOrchestra, "grpOrchestra");
			this.grpOrchestra.Name = "grpOrchestra";
			this.grpOrchestra.TabStop = false;
			// 
			// lblWorkarea
			// 
			resources.ApplyResources(this.lblWorkarea, "lblWorkarea");
			this.lblWorkarea.Name = "lblWorkarea";
			// 
			// lblOrchestra
			// 
			resources.ApplyResources(this.lblOrchestra, "lblOrchestra");
			this.lblOrchestra.Name = "lblOrchestra";
			// 
			// cboOrchestra
			// 
			this.dxErrorProvider.SetIconAlignment(this.cboOrchestra, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			resources.ApplyResources(this.cboOrchestra, "cboOrchestra");
			this.cboOrchestra.Name = "cboOrchestra";
			this.cboOrchestra.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboOrchestra.Properties.Buttons"))))});
			this.cboOrchestra.EditValueChanged += new System.EventHandler(this.cboOrchestra_EditValueChanged);
			// 
			// cboWorkarea
			// 
			resources.ApplyResources(this.cboWorkarea, "cboWorkarea");
			this.dxErrorProvider.SetIconAlignment(this.cboWorkarea, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboWorkarea.Name = "cboWorkarea";
			this.cboWorkarea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboWorkarea.Properties.Buttons"))))});
			this.cboWorkarea.EditValueChanged += new System.EventHandler(this.cboWorkarea_EditValueChanged);
			// 
			// grpPerso
			// 
			this.grpPerso.Controls.Add(this.cboDepartment);
			this.grpPerso.Controls.Add(this.cboWorkCell);
			this.grpPerso.Controls.Add(this.lblArbeitsbereiche);
			this.grpPerso.Controls.Add(this.lblAbteilung);
			resources.ApplyResources(this.grpPerso, "grpPerso");
			this.grpPerso.Name = "grpPerso";
			this.grpPerso.TabStop = false;
			// 
			// cboDepartment
			// 
			this.dxErrorProvider.SetIconAlignment(this.cboDepartment, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			resources.ApplyResources(this.cboDepartment, "cboDepartment");
			this.cboDepartment.Name = "cboDepartment";
			this.cboDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDepartment.Properties.Buttons"))))});
			this.cboDepartment.EditValueChanged += new System.EventHandler(this.cboDepartment_EditValueChanged);
			// 
			// cboWorkCell
			// 
			resources.ApplyResources(this.cboWorkCell, "cboWorkCell");
			this.dxErrorProvider.SetIconAlignment(this.cboWorkCell, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboWorkCell.Name = "cboWorkCell";
			this.cboWorkCell.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboWorkCell.Properties.Buttons"))))});
			this.cboWorkCell.EditValueChanged += new System.EventHandler(this.cboWorkCell_EditValueChanged);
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
			// grpAllgemein
			// 
			this.grpAllgemein.Controls.Add(this.cboContractStatus);
			this.grpAllgemein.Controls.Add(this.cboOwner);
			this.grpAllgemein.Controls.Add(this.cboTemplate);
			this.grpAllgemein.Controls.Add(this.cboContractType);
			this.grpAllgemein.Controls.Add(this.cboPerson);
			this.grpAllgemein.Controls.Add(this.lblTemplate);
			this.grpAllgemein.Controls.Add(this.btnCreateNewPerson);
			this.grpAllgemein.Controls.Add(this.dtpBis);
			this.grpAllgemein.Controls.Add(this.dtpVon);
			this.grpAllgemein.Controls.Add(this.lblDatumBis);
			this.grpAllgemein.Controls.Add(this.lblDatumVon);
			this.grpAllgemein.Controls.Add(this.lblBesitzer);
			this.grpAllgemein.Controls.Add(this.lblVertragsstatus);
			this.grpAllgemein.Controls.Add(this.lblPerson);
			this.grpAllgemein.Controls.Add(this.lblVertragsart);
			resources.ApplyResources(this.grpAllgemein, "grpAllgemein");
			this.grpAllgemein.Name = "grpAllgemein";
			this.grpAllgemein.TabStop = false;
			// 
			// cboContractStatus
			// 
			resources.ApplyResources(this.cboContractStatus, "cboContractStatus");
			this.dxErrorProvider.SetIconAlignment(this.cboContractStatus, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboContractStatus.Name = "cboContractStatus";
			this.cboContractStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboContractStatus.Properties.Buttons"))))});
			this.cboContractStatus.EditValueChanged += new System.EventHandler(this.cboContractStatus_EditValueChanged);
			// 
			// cboOwner
			// 
			resources.ApplyResources(this.cboOwner, "cboOwner");
			this.dxErrorProvider.SetIconAlignment(this.cboOwner, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboOwner.Name = "cboOwner";
			this.cboOwner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboOwner.Properties.Buttons"))))});
			this.cboOwner.EditValueChanged += new System.EventHandler(this.cboOwner_EditValueChanged);
			// 
			// cboTemplate
			// 
			resources.ApplyResources(this.cboTemplate, "cboTemplate");
			this.dxErrorProvider.SetIconAlignment(this.cboTemplate, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboTemplate.Name = "cboTemplate";
			this.cboTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboTemplate.Properties.Buttons"))))});
			// 
			// cboContractType
			// 
			this.dxErrorProvider.SetIconAlignment(this.cboContractType, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			resources.ApplyResources(this.cboContractType, "cboContractType");
			this.cboContractType.Name = "cboContractType";
			this.cboContractType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboContractType.Properties.Buttons"))))});
			this.cboContractType.EditValueChanged += new System.EventHandler(this.cboContractType_EditValueChanged);
			// 
			// cboPerson
			// 
			this.dxErrorProvider.SetIconAlignment(this.cboPerson, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			resources.ApplyResources(this.cboPerson, "cboPerson");
			this.cboPerson.Name = "cboPerson";
			this.cboPerson.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPerson.Properties.Buttons"))))});
			this.cboPerson.EditValueChanged += new System.EventHandler(this.cboPerson_EditValueChanged);
			// 
			// lblTemplate
			// 
			resources.ApplyResources(this.lblTemplate, "lblTemplate");
			this.lblTemplate.Name = "lblTemplate";
			// 
			// btnCreateNewPerson
			// 
			resources.ApplyResources(this.btnCreateNewPerson, "btnCreateNewPerson");
			this.btnCreateNewPerson.Name = "btnCreateNewPerson";
			this.btnCreateNewPerson.UseVisualStyleBackColor = true;
			this.btnCreateNewPerson.Click += new System.EventHandler(this.btnCreateNewPerson_Click);
			// 
			// dtpBis
			// 
			this.dtpBis.AllowNullValue = true;
			resources.ApplyResources(this.dtpBis, "dtpBis");
			this.dtpBis.Name = "dtpBis";
			this.dtpBis.Value = null;
			this.dtpBis.ValueHasChanged += new System.EventHandler(this.dtpBis_ValueChanged);
			// 
			// dtpVon
			// 
			this.dtpVon.AllowNullValue = true;
			resources.ApplyResources(this.dtpVon, "dtpVon");
			this.dtpVon.Name = "dtpVon";
			this.dtpVon.Value = null;
			this.dtpVon.ValueHasChanged += new System.EventHandler(this.dtpVon_ValueChanged);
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
			// lblBesitzer
			// 
			resources.ApplyResources(this.lblBesitzer, "lblBesitzer");
			this.lblBesitzer.Name = "lblBesitzer";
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
			// grpDispo
			// 
			this.grpDispo.Controls.Add(this.cboDispoWorkArea);
			this.grpDispo.Controls.Add(this.cboRole);
			this.grpDispo.Controls.Add(this.cboProduction);
			this.grpDispo.Controls.Add(this.label3);
			this.grpDispo.Controls.Add(this.chkWerkunabhängig);
			this.grpDispo.Controls.Add(this.lblRolle);
			this.grpDispo.Controls.Add(this.lblWerk);
			resources.ApplyResources(this.grpDispo, "grpDispo");
			this.grpDispo.Name = "grpDispo";
			this.grpDispo.TabStop = false;
			// 
			// cboDispoWorkArea
			// 
			resources.ApplyResources(this.cboDispoWorkArea, "cboDispoWorkArea");
			this.dxErrorProvider.SetIconAlignment(this.cboDispoWorkArea, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboDispoWorkArea.Name = "cboDispoWorkArea";
			this.cboDispoWorkArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDispoWorkArea.Properties.Buttons"))))});
			this.cboDispoWorkArea.EditValueChanged += new System.EventHandler(this.cboDispoWorkArea_EditValueChanged);
			// 
			// cboRole
			// 
			resources.ApplyResources(this.cboRole, "cboRole");
			this.dxErrorProvider.SetIconAlignment(this.cboRole, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboRole.Name = "cboRole";
			this.cboRole.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboRole.Properties.Buttons"))))});
			this.cboRole.EditValueChanged += new System.EventHandler(this.cboRole_EditValueChanged);
			// 
			// cboProduction
			// 
			this.dxErrorProvider.SetIconAlignment(this.cboProduction, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			resources.ApplyResources(this.cboProduction, "cboProduction");
			this.cboProduction.Name = "cboProduction";
			this.cboProduction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboProduction.Properties.Buttons"))))});
			this.cboProduction.EditValueChanged += new System.EventHandler(this.cboProduction_EditValueChanged);
			this.cboProduction.Enter += new System.EventHandler(this.cboProduction_Enter);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// chkWerkunabhängig
			// 
			resources.ApplyResources(this.chkWerkunabhängig, "chkWerkunabhängig");
			this.chkWerkunabhängig.Name = "chkWerkunabhängig";
			this.chkWerkunabhängig.UseVisualStyleBackColor = true;
			this.chkWerkunabhängig.CheckedChanged += new System.EventHandler(this.chkWerkunabhängig_CheckedChanged);
			// 
			// lblRolle
			// 
			resources.ApplyResources(this.lblRolle, "lblRolle");
			this.lblRolle.Name = "lblRolle";
			// 
			// lblWerk
			// 
			resources.ApplyResources(this.lblWerk, "lblWerk");
			this.lblWerk.Name = "lblWerk";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblFeePerUnit);
			this.panel1.Controls.Add(this.cboFeePerUnit);
			this.panel1.Controls.Add(this.chkIsBudegtRelevant);
			this.panel1.Controls.Add(this.lblBudgetProduction);
			this.panel1.Controls.Add(this.lblCostCenter);
			this.panel1.Controls.Add(this.cboBudgetProduction);
			this.panel1.Controls.Add(this.cboCostCenter);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// lblFeePerUnit
			// 
			resources.ApplyResources(this.lblFeePerUnit, "lblFeePerUnit");
			this.lblFeePerUnit.Name = "lblFeePerUnit";
			// 
			// cboFeePerUnit
			// 
			resources.ApplyResources(this.cboFeePerUnit, "cboFeePerUnit");
			this.dxErrorProvider.SetIconAlignment(this.cboFeePerUnit, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboFeePerUnit.Name = "cboFeePerUnit";
			this.cboFeePerUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboFeePerUnit.Properties.Buttons"))))});
			// 
			// chkIsBudegtRelevant
			// 
			resources.ApplyResources(this.chkIsBudegtRelevant, "chkIsBudegtRelevant");
			this.chkIsBudegtRelevant.Name = "chkIsBudegtRelevant";
			this.chkIsBudegtRelevant.UseVisualStyleBackColor = true;
			this.chkIsBudegtRelevant.CheckedChanged += new System.EventHandler(this.chkIsBudegtRelevant_CheckedChanged);
			// 
			// lblBudgetProduction
			// 
			resources.ApplyResources(this.lblBudgetProduction, "lblBudgetProduction");
			this.lblBudgetProduction.Name = "lblBudgetProduction";
			// 
			// lblCostCenter
			// 
			resources.ApplyResources(this.lblCostCenter, "lblCostCenter");
			this.lblCostCenter.Name = "lblCostCenter";
			// 
			// cboBudgetProduction
			// 
			this.dxErrorProvider.SetIconAlignment(this.cboBudgetProduction, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			resources.ApplyResources(this.cboBudgetProduction, "cboBudgetProduction");
			this.cboBudgetProduction.Name = "cboBudgetProduction";
			this.cboBudgetProduction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudgetProduction.Properties.Buttons"))))});
			this.cboBudgetProduction.EditValueChanged += new System.EventHandler(this.cboPersoBudgetProduction_EditValueChanged);
			this.cboBudgetProduction.Enter += new System.EventHandler(this.cboPersoBudgetProduction_Enter);
			// 
			// cboCostCenter
			// 
			resources.ApplyResources(this.cboCostCenter, "cboCostCenter");
			this.dxErrorProvider.SetIconAlignment(this.cboCostCenter, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboCostCenter.Name = "cboCostCenter";
			this.cboCostCenter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostCenter.Properties.Buttons"))))});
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
			// cboArea
			// 
			this.dxErrorProvider.SetIconAlignment(this.cboArea, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			resources.ApplyResources(this.cboArea, "cboArea");
			this.cboArea.Name = "cboArea";
			this.cboArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboArea.Properties.Buttons"))))});
			this.cboArea.EditValueChanged += new System.EventHandler(this.cboArea_EditValueChanged);
			// 
			// dxErrorProvider
			// 
			this.dxErrorProvider.ContainerControl = this;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// nudOrchestraPos
			// 
			resources.ApplyResources(this.nudOrchestraPos, "nudOrchestraPos");
			this.nudOrchestraPos.Name = "nudOrchestraPos";
			this.nudOrchestraPos.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			// 
			// nudChoirPos
			// 
			resources.ApplyResources(this.nudChoirPos, "nudChoirPos");
			this.nudChoirPos.Name = "nudChoirPos";
			this.nudChoirPos.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			// 
			// frmAddContract
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnAbbrechen;
			this.Controls.Add(this.pnlContent);
			this.Controls.Add(this.cboArea);
			this.Controls.Add(this.btnAbbrechen);
			this.Controls.Add(this.lblBereich);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddContract";
			this.Load += new System.EventHandler(this.frmAddContract_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAddContract_HelpRequested);
			this.pnlContent.ResumeLayout(false);
			this.grpBallet.ResumeLayout(false);
			this.grpBallet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboBallett.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboBalletWorkArea.Properties)).EndInit();
			this.grpChor.ResumeLayout(false);
			this.grpChor.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboChoir.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboVoicePitch.Properties)).EndInit();
			this.grpOrchestra.ResumeLayout(false);
			this.grpOrchestra.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboOrchestra.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboWorkarea.Properties)).EndInit();
			this.grpPerso.ResumeLayout(false);
			this.grpPerso.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboDepartment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboWorkCell.Properties)).EndInit();
			this.grpAllgemein.ResumeLayout(false);
			this.grpAllgemein.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboContractStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboOwner.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboTemplate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboContractType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboPerson.Properties)).EndInit();
			this.grpDispo.ResumeLayout(false);
			this.grpDispo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboDispoWorkArea.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboRole.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboProduction.Properties)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboFeePerUnit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboBudgetProduction.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).EndInit();
			this.mnuSpielzeiten.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cboArea.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudOrchestraPos.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChoirPos.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAbbrechen;
		private System.Windows.Forms.Label lblBereich;
		private System.Windows.Forms.TableLayoutPanel pnlContent;
		private System.Windows.Forms.GroupBox grpChor;
		private System.Windows.Forms.Label lblStimmgruppe;
		private System.Windows.Forms.Label lblChor;
		private System.Windows.Forms.GroupBox grpPerso;
		private System.Windows.Forms.Label lblArbeitsbereiche;
		private System.Windows.Forms.Label lblAbteilung;
		private System.Windows.Forms.GroupBox grpAllgemein;
		private System.Windows.Forms.Label lblVertragsstatus;
		private System.Windows.Forms.Label lblPerson;
		private System.Windows.Forms.Label lblVertragsart;
		private System.Windows.Forms.GroupBox grpDispo;
		private System.Windows.Forms.Label lblWerk;
		private System.Windows.Forms.Label lblRolle;
		private System.Windows.Forms.Label lblBesitzer;
		private Jalbeno.Framework.Forms.ErrorProviderEx errorProvider;
		private System.Windows.Forms.CheckBox chkWerkunabhängig;
		private System.Windows.Forms.ContextMenuStrip mnuSpielzeiten;
		private System.Windows.Forms.ToolStripMenuItem mnuInsertSpielzeit;
		private System.Windows.Forms.LinkLabel lblDatumVon;
		private System.Windows.Forms.LinkLabel lblDatumBis;
		private Jalbeno.Framework.Forms.NullableDatePicker dtpBis;
		private Jalbeno.Framework.Forms.NullableDatePicker dtpVon;
		private System.Windows.Forms.Button btnCreateNewPerson;
		private DevExpress.XtraEditors.LookUpEdit cboPerson;
		private DevExpress.XtraEditors.LookUpEdit cboContractType;
		private DevExpress.XtraEditors.LookUpEdit cboContractStatus;
		private DevExpress.XtraEditors.LookUpEdit cboOwner;
		private DevExpress.XtraEditors.LookUpEdit cboProduction;
		private DevExpress.XtraEditors.LookUpEdit cboRole;
		private DevExpress.XtraEditors.LookUpEdit cboVoicePitch;
		private DevExpress.XtraEditors.LookUpEdit cboChoir;
		private DevExpress.XtraEditors.LookUpEdit cboDepartment;
		private DevExpress.XtraEditors.LookUpEdit cboWorkCell;
		private DevExpress.XtraEditors.LookUpEdit cboArea;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
		private System.Windows.Forms.GroupBox grpOrchestra;
		private System.Windows.Forms.Label lblWorkarea;
		private System.Windows.Forms.Label lblOrchestra;
		private DevExpress.XtraEditors.LookUpEdit cboOrchestra;
		private DevExpress.XtraEditors.LookUpEdit cboWorkarea;
		private System.Windows.Forms.GroupBox grpBallet;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.LookUpEdit cboBallett;
		private DevExpress.XtraEditors.LookUpEdit cboBalletWorkArea;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.LookUpEdit cboDispoWorkArea;
		private System.Windows.Forms.Label lblBudgetProduction;
		private DevExpress.XtraEditors.LookUpEdit cboBudgetProduction;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblCostCenter;
		private DevExpress.XtraEditors.LookUpEdit cboCostCenter;
		private System.Windows.Forms.CheckBox chkIsBudegtRelevant;
		private System.Windows.Forms.Label lblFeePerUnit;
		private DevExpress.XtraEditors.LookUpEdit cboFeePerUnit;
		private System.Windows.Forms.Label lblTemplate;
		private DevExpress.XtraEditors.LookUpEdit cboTemplate;
		private DevExpress.XtraEditors.SpinEdit nudChoirPos;
		private DevExpress.XtraEditors.SpinEdit nudOrchestraPos;
	}
}
