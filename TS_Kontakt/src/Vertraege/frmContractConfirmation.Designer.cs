namespace Jalbeno.Kontakt.Vertraege
{
	partial class frmContractConfirmation
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContractConfirmation));
			this.fgDates = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.bsDateConfirmations = new System.Windows.Forms.BindingSource();
			this.btnAbbrechen = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.txtSummary = new System.Windows.Forms.TextBox();
			this.lblSummary = new System.Windows.Forms.Label();
			this.txtEmpfaenger = new System.Windows.Forms.TextBox();
			this.lblEmpfaenger = new System.Windows.Forms.Label();
			this.btnAddressee = new System.Windows.Forms.Button();
			this.bsContractConfirmation = new System.Windows.Forms.BindingSource();
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.lblCDStatus = new System.Windows.Forms.Label();
			this.ctxAddressees = new System.Windows.Forms.ContextMenuStrip();
			this.fgTracking = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.txtDocumentNo = new System.Windows.Forms.TextBox();
			this.lblDocumentNo = new System.Windows.Forms.Label();
			this.cboParent = new DevExpress.XtraEditors.LookUpEdit();
			this.lblParent = new System.Windows.Forms.Label();
			this.tsDates = new System.Windows.Forms.ToolStrip();
			this.tslDates = new System.Windows.Forms.ToolStripLabel();
			this.btnAddDate = new System.Windows.Forms.ToolStripButton();
			this.btnDeleteDate = new System.Windows.Forms.ToolStripButton();
			this.cboValidityStatus = new DevExpress.XtraEditors.LookUpEdit();
			this.lblValidityStatus = new System.Windows.Forms.Label();
			this.tsAttachments = new System.Windows.Forms.ToolStrip();
			this.tslAttachments = new System.Windows.Forms.ToolStripLabel();
			this.tsbtnAddAttachment = new System.Windows.Forms.ToolStripButton();
			this.tsbtnDeleteAttachment = new System.Windows.Forms.ToolStripButton();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.pnlAttachments = new System.Windows.Forms.Panel();
			this.dcg = new Jalbeno.Core.Forms.ctrlDataClassGrid();
			this.pnlTracking = new System.Windows.Forms.Panel();
			this.tsTracking = new System.Windows.Forms.ToolStrip();
			this.tslTracking = new System.Windows.Forms.ToolStripLabel();
			this.pnlDates = new System.Windows.Forms.Panel();
			this.cboCDStatus = new Jalbeno.Framework.Forms.MultiColumnComboBox();
			((System.ComponentModel.ISupportInitialize)(this.fgDates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDateConfirmations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsContractConfirmation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fgTracking)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboParent.Properties)).BeginInit();
			this.tsDates.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboValidityStatus.Properties)).BeginInit();
			this.tsAttachments.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			this.pnlAttachments.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dcg)).BeginInit();
			this.pnlTracking.SuspendLayout();
			this.tsTracking.SuspendLayout();
			this.pnlDates.SuspendLayout();
			this.SuspendLayout();
			// 
			// fgDates
			// 
			this.fgDates.AutoGenerateColumns = false;
			resources.ApplyResources(this.fgDates, "fgDates");
			this.fgDates.DataSource = this.bsDateConfirmations;
			this.fgDates.Name = "fgDates";
			this.fgDates.Rows.Count = 1;
			this.fgDates.Rows.DefaultSize = 17;
			this.fgDates.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.fgDates_GetUnboundValue);
			// 
			// btnAbbrechen
			// 
			resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
			this.btnAbbrechen.Name = "btnAbbrechen";
			this.btnAbbrechen.UseVisualStyleBackColor = true;
			this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// lblSubject
			// 
			resources.ApplyResources(this.lblSubject, "lblSubject");
			this.lblSubject.Name = "lblSubject";
			// 
			// txtSubject
			// 
			resources.ApplyResources(this.txtSubject, "txtSubject");
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.TextChanged += new System.EventHandler(this.txtSubject_TextChanged);
			// 
			// txtSummary
			// 
			resources.ApplyResources(this.txtSummary, "txtSummary");
			this.txtSummary.Name = "txtSummary";
			// 
			// lblSummary
			// 
			resources.ApplyResources(this.lblSummary, "lblSummary");
			this.lblSummary.Name = "lblSummary";
			// 
			// txtEmpfaenger
			// 
			resources.ApplyResources(this.txtEmpfaenger, "txtEmpfaenger");
			this.txtEmpfaenger.Name = "txtEmpfaenger";
			this.txtEmpfaenger.ReadOnly = true;
			// 
			// lblEmpfaenger
			// 
			resources.ApplyResources(this.lblEmpfaenger, "lblEmpfaenger");
			this.lblEmpfaenger.Name = "lblEmpfaenger";
			// 
			// btnAddressee
			// 
			resources.ApplyResources(this.btnAddressee, "btnAddressee");
			this.btnAddressee.Name = "btnAddressee";
			this.btnAddressee.UseVisualStyleBackColor = true;
			this.btnAddressee.Click += new System.EventHandler(this.btnAddressee_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// lblCDStatus
			// 
			resources.ApplyResources(this.lblCDStatus, "lblCDStatus");
			this.lblCDStatus.Name = "lblCDStatus";
			// 
			// ctxAddressees
			// 
			this.ctxAddressees.Name = "ctxAddressees";
			resources.ApplyResources(this.ctxAddressees, "ctxAddressees");
			// 
			// fgTracking
			// 
			this.fgTracking.AutoGenerateColumns = false;
			resources.ApplyResources(this.fgTracking, "fgTracking");
			this.fgTracking.Name = "fgTracking";
			this.fgTracking.Rows.Count = 1;
			this.fgTracking.Rows.DefaultSize = 17;
			this.fgTracking.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgTracking_StartEdit);
			this.fgTracking.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgTracking_AfterEdit);
			this.fgTracking.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fgTracking_KeyDown);
			// 
			// txtDocumentNo
			// 
			resources.ApplyResources(this.txtDocumentNo, "txtDocumentNo");
			this.txtDocumentNo.Name = "txtDocumentNo";
			// 
			// lblDocumentNo
			// 
			resources.ApplyResources(this.lblDocumentNo, "lblDocumentNo");
			this.lblDocumentNo.Name = "lblDocumentNo";
			// 
			// cboParent
			// 
			resources.ApplyResources(this.cboParent, "cboParent");
			this.cboParent.Name = "cboParent";
			this.cboParent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboParent.Properties.Buttons"))))});
			// 
			// lblParent
			// 
			resources.ApplyResources(this.lblParent, "lblParent");
			this.lblParent.Name = "lblParent";
			// 
			// tsDates
			// 
			resources.ApplyResources(this.tsDates, "tsDates");
			this.tsDates.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsDates.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tslDates,
			this.btnAddDate,
			this.btnDeleteDate});
			this.tsDates.Name = "tsDates";
			// 
			// tslDates
			// 
			this.tslDates.Name = "tslDates";
			resources.ApplyResources(this.tslDates, "tslDates");
			// 
			// btnAddDate
			// 
			this.btnAddDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnAddDate, "btnAddDate");
			this.btnAddDate.Name = "btnAddDate";
			this.btnAddDate.Click += new System.EventHandler(this.btnAddDate_Click);
			// 
			// btnDeleteDate
			// 
			this.btnDeleteDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnDeleteDate, "btnDeleteDate");
			this.btnDeleteDate.Name = "btnDeleteDate";
			this.btnDeleteDate.Click += new System.EventHandler(this.btnDeleteDate_Click);
			// 
			// cboValidityStatus
			// 
			resources.ApplyResources(this.cboValidityStatus, "cboValidityStatus");
			this.cboValidityStatus.Name = "cboValidityStatus";
			this.cboValidityStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboValidityStatus.Properties.Buttons"))))});
			// 
			// lblValidityStatus
			// 
			resources.ApplyResources(this.lblValidityStatus, "lblValidityStatus");
			this.lblValidityStatus.Name = "lblValidityStatus";
			// 
			// tsAttachments
			// 
			resources.ApplyResources(this.tsAttachments, "tsAttachments");
			this.tsAttachments.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsAttachments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tslAttachments,
			this.tsbtnAddAttachment,
			this.tsbtnDeleteAttachment});
			this.tsAttachments.Name = "tsAttachments";
			// 
			// tslAttachments
			// 
			this.tslAttachments.Name = "tslAttachments";
			resources.ApplyResources(this.tslAttachments, "tslAttachments");
			// 
			// tsbtnAddAttachment
			// 
			this.tsbtnAddAttachment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbtnAddAttachment, "tsbtnAddAttachment");
			this.tsbtnAddAttachment.Name = "tsbtnAddAttachment";
			this.tsbtnAddAttachment.Click += new System.EventHandler(this.tsbtnAddAttachment_Click);
			// 
			// tsbtnDeleteAttachment
			// 
			this.tsbtnDeleteAttachment.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbtnDeleteAttachment, "tsbtnDeleteAttachment");
			this.tsbtnDeleteAttachment.Name = "tsbtnDeleteAttachment";
			this.tsbtnDeleteAttachment.Click += new System.EventHandler(this.tsbtnDeleteAttachment_Click);
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel.Controls.Add(this.pnlAttachments, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.pnlTracking, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.pnlDates, 0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// pnlAttachments
			// 
			resources.ApplyResources(this.pnlAttachments, "pnlAttachments");
			this.pnlAttachments.Controls.Add(this.dcg);
			this.pnlAttachments.Controls.Add(this.tsAttachments);
			this.pnlAttachments.Name = "pnlAttachments";
			// 
			// dcg
			// 
			this.dcg.AllowDelete = true;
			this.dcg.AllowFiltering = false;
			this.dcg.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
			this.dcg.AllowSorting = true;
			resources.ApplyResources(this.dcg, "dcg");
			this.dcg.EnableCursor = false;
			this.dcg.EnableDefaultCancelDialog = false;
			this.dcg.EnableSmartSave = false;
			this.dcg.HighLightRowAlways = false;
			this.dcg.IsMenuVisible = false;
			this.dcg.Name = "dcg";
			this.dcg.PrintOptions = null;
			this.dcg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.dcg.ShowDataContextMenueInEmptyAre = false;
			this.dcg.ShowPrintButton = false;
			this.dcg.CellClick += new System.EventHandler(this.dcg_CellClick);
			this.dcg.BeforeSelectedDataDelete += new System.ComponentModel.CancelEventHandler(this.dcg_BeforeSelectedDataDelete);
			this.dcg.BeforeSelectedDataChange += new System.ComponentModel.CancelEventHandler(this.dcg_BeforeSelectedDataChange);
			// 
			// pnlTracking
			// 
			resources.ApplyResources(this.pnlTracking, "pnlTracking");
			this.pnlTracking.Controls.Add(this.fgTracking);
			this.pnlTracking.Controls.Add(this.tsTracking);
			this.pnlTracking.Name = "pnlTracking";
			// 
			// tsTracking
			// 
			this.tsTracking.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsTracking.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tslTracking});
			resources.ApplyResources(this.tsTracking, "tsTracking");
			this.tsTracking.Name = "tsTracking";
			// 
			// tslTracking
			// 
			this.tslTracking.Name = "tslTracking";
			resources.ApplyResources(this.tslTracking, "tslTracking");
			// 
			// pnlDates
			// 
			resources.ApplyResources(this.pnlDates, "pnlDates");
			this.pnlDates.Controls.Add(this.fgDates);
			this.pnlDates.Controls.Add(this.tsDates);
			this.pnlDates.Name = "pnlDates";
			// 
			// cboCDStatus
			// 
			this.cboCDStatus.AllowNull = true;
			resources.ApplyResources(this.cboCDStatus, "cboCDStatus");
			this.cboCDStatus.AutoComplete = false;
			this.cboCDStatus.AutoDropdown = false;
			this.cboCDStatus.BackColorEven = System.Drawing.Color.White;
			this.cboCDStatus.BackColorOdd = System.Drawing.Color.White;
			this.cboCDStatus.ColumnWidthDefault = 75;
			this.cboCDStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboCDStatus.ExtendLastColumn = false;
			this.cboCDStatus.FormattingEnabled = true;
			this.cboCDStatus.LinkedColumnIndex = 0;
			this.cboCDStatus.LinkedTextBox = null;
			this.cboCDStatus.Name = "cboCDStatus";
			this.cboCDStatus.NoAutoCompleteEvent = false;
			// 
			// frmContractConfirmation
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.cboValidityStatus);
			this.Controls.Add(this.lblValidityStatus);
			this.Controls.Add(this.txtDocumentNo);
			this.Controls.Add(this.cboParent);
			this.Controls.Add(this.lblParent);
			this.Controls.Add(this.lblDocumentNo);
			this.Controls.Add(this.txtSummary);
			this.Controls.Add(this.txtEmpfaenger);
			this.Controls.Add(this.lblCDStatus);
			this.Controls.Add(this.cboCDStatus);
			this.Controls.Add(this.btnAddressee);
			this.Controls.Add(this.lblSummary);
			this.Controls.Add(this.lblEmpfaenger);
			this.Controls.Add(this.btnAbbrechen);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblSubject);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmContractConfirmation";
			this.Load += new System.EventHandler(this.frmContractConfirmation_Load);
			((System.ComponentModel.ISupportInitialize)(this.fgDates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDateConfirmations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsContractConfirmation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fgTracking)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboParent.Properties)).EndInit();
			this.tsDates.ResumeLayout(false);
			this.tsDates.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboValidityStatus.Properties)).EndInit();
			this.tsAttachments.ResumeLayout(false);
			this.tsAttachments.PerformLayout();
			this.tableLayoutPanel.ResumeLayout(false);
			this.pnlAttachments.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dcg)).EndInit();
			this.pnlTracking.ResumeLayout(false);
			this.pnlTracking.PerformLayout();
			this.tsTracking.ResumeLayout(false);
			this.tsTracking.PerformLayout();
			this.pnlDates.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private C1.Win.C1FlexGrid.C1FlexGrid fgDates;
		private System.Windows.Forms.Button btnAbbrechen;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.TextBox txtSummary;
		private System.Windows.Forms.Label lblSummary;
		private System.Windows.Forms.BindingSource bsDateConfirmations;
		private System.Windows.Forms.TextBox txtEmpfaenger;
		private System.Windows.Forms.Label lblEmpfaenger;
		private System.Windows.Forms.Button btnAddressee;
		private System.Windows.Forms.BindingSource bsContractConfirmation;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private Jalbeno.Framework.Forms.MultiColumnComboBox cboCDStatus;
		private System.Windows.Forms.Label lblCDStatus;
		private System.Windows.Forms.ContextMenuStrip ctxAddressees;
		private C1.Win.C1FlexGrid.C1FlexGrid fgTracking;
		private System.Windows.Forms.TextBox txtDocumentNo;
		private System.Windows.Forms.Label lblDocumentNo;
		private DevExpress.XtraEditors.LookUpEdit cboParent;
		private System.Windows.Forms.Label lblParent;
		private System.Windows.Forms.ToolStrip tsDates;
		private System.Windows.Forms.ToolStripLabel tslDates;
		private System.Windows.Forms.ToolStripButton btnAddDate;
		private System.Windows.Forms.ToolStripButton btnDeleteDate;
		private DevExpress.XtraEditors.LookUpEdit cboValidityStatus;
		private System.Windows.Forms.Label lblValidityStatus;
		private System.Windows.Forms.ToolStrip tsAttachments;
		private System.Windows.Forms.ToolStripLabel tslAttachments;
		private System.Windows.Forms.ToolStripButton tsbtnAddAttachment;
		private System.Windows.Forms.ToolStripButton tsbtnDeleteAttachment;
		private Jalbeno.Core.Forms.ctrlDataClassGrid dcg;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Panel pnlAttachments;
		private System.Windows.Forms.Panel pnlTracking;
		private System.Windows.Forms.ToolStrip tsTracking;
		private System.Windows.Forms.Panel pnlDates;
		private System.Windows.Forms.ToolStripLabel tslTracking;
	}
}
