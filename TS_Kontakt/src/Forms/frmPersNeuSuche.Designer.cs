using System;
using System.Windows.Forms;
using System.ComponentModel;
using Jalbeno.Core;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Kontakt.Forms
{
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	partial class frmPersNeuSuche
	{
		// Required designer variable.
		private IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		[global::System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmPersNeuSuche));
			this.cboGender = new DevExpress.XtraEditors.LookUpEdit();
			this.cboModulOwner = new DevExpress.XtraEditors.LookUpEdit();
			this.luePersKat = new DevExpress.XtraEditors.LookUpEdit();
			this.btn_aufnahme = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txt_Nachname = new System.Windows.Forms.TextBox();
			this.txt_Vorname = new System.Windows.Forms.TextBox();
			this.txt_Suchname = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lb_Anrede = new System.Windows.Forms.Label();
			this.lb_Vorname = new System.Windows.Forms.Label();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.ctrlDataClassGrid1 = new Jalbeno.Core.Forms.ctrlDataClassGrid();
			this.lblModulGroup = new System.Windows.Forms.Label();
			this.pnlFooter = new System.Windows.Forms.Panel();
			this.btnTake = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.chkPublic = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.cboGender.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboModulOwner.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luePersKat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid1)).BeginInit();
			this.pnlFooter.SuspendLayout();
			this.pnlHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// cboGender
			// 
			resources.ApplyResources(this.cboGender, "cboGender");
			this.cboGender.Name = "cboGender";
			this.cboGender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboGender.Properties.Buttons"))))});
			this.cboGender.Properties.DropDownRows = 14;
			this.cboGender.Properties.NullText = resources.GetString("cboGender.Properties.NullText");
			// 
			// cboModulOwner
			// 
			resources.ApplyResources(this.cboModulOwner, "cboModulOwner");
			this.cboModulOwner.Name = "cboModulOwner";
			this.cboModulOwner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboModulOwner.Properties.Buttons"))))});
			this.cboModulOwner.Properties.NullText = resources.GetString("cboModulOwner.Properties.NullText");
			// 
			// luePersKat
			// 
			resources.ApplyResources(this.luePersKat, "luePersKat");
			this.luePersKat.Name = "luePersKat";
			this.luePersKat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luePersKat.Properties.Buttons"))))});
			this.luePersKat.Properties.DropDownRows = 14;
			this.luePersKat.Properties.NullText = resources.GetString("luePersKat.Properties.NullText");
			this.luePersKat.EditValueChanged += new System.EventHandler(this.luePersKat_EditValueChanged);
			// 
			// btn_aufnahme
			// 
			resources.ApplyResources(this.btn_aufnahme, "btn_aufnahme");
			this.btn_aufnahme.Name = "btn_aufnahme";
            this.btn_aufnahme.Tag = "0";
			this.btn_aufnahme.UseVisualStyleBackColor = true;
			this.btn_aufnahme.Click += new System.EventHandler(this.btn_aufnahme_Click);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// txt_Nachname
			// 
			resources.ApplyResources(this.txt_Nachname, "txt_Nachname");
			this.txt_Nachname.Name = "txt_Nachname";
			this.txt_Nachname.TextChanged += new System.EventHandler(this.Standard_TextChange);
			// 
			// txt_Vorname
			// 
			resources.ApplyResources(this.txt_Vorname, "txt_Vorname");
			this.txt_Vorname.Name = "txt_Vorname";
			this.txt_Vorname.TextChanged += new System.EventHandler(this.Standard_TextChange);
			// 
			// txt_Suchname
			// 
			resources.ApplyResources(this.txt_Suchname, "txt_Suchname");
			this.txt_Suchname.Name = "txt_Suchname";
			this.txt_Suchname.TextChanged += new System.EventHandler(this.Standard_TextChange);
			this.txt_Suchname.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Suchname_KeyDown);
			this.txt_Suchname.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_Suchname_KeyUp);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lb_Anrede
			// 
			resources.ApplyResources(this.lb_Anrede, "lb_Anrede");
			this.lb_Anrede.Name = "lb_Anrede";
			// 
			// lb_Vorname
			// 
			resources.ApplyResources(this.lb_Vorname, "lb_Vorname");
			this.lb_Vorname.Name = "lb_Vorname";
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ctrlDataClassGrid1
			// 
            this.ctrlDataClassGrid1.AllowDelete = true;
			this.ctrlDataClassGrid1.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
			resources.ApplyResources(this.ctrlDataClassGrid1, "ctrlDataClassGrid1");
			this.ctrlDataClassGrid1.EnableCursor = false;
			this.ctrlDataClassGrid1.EnableDefaultCancelDialog = false;
			this.ctrlDataClassGrid1.EnableSmartSave = false;
			this.ctrlDataClassGrid1.IsMenuVisible = false;
			this.ctrlDataClassGrid1.Name = "ctrlDataClassGrid1";
			this.ctrlDataClassGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WithFocus;
			// 
			// lblModulGroup
			// 
			resources.ApplyResources(this.lblModulGroup, "lblModulGroup");
			this.lblModulGroup.Name = "lblModulGroup";
			// 
			// pnlFooter
			// 
			this.pnlFooter.Controls.Add(this.btnTake);
			this.pnlFooter.Controls.Add(this.btnCancel);
			this.pnlFooter.Controls.Add(this.lblFootDivider);
			this.pnlFooter.Controls.Add(this.btn_aufnahme);
			resources.ApplyResources(this.pnlFooter, "pnlFooter");
			this.pnlFooter.Name = "pnlFooter";
			// 
			// btnTake
			// 
			resources.ApplyResources(this.btnTake, "btnTake");
			this.btnTake.Name = "btnTake";
            this.btnTake.Tag = "0";
			this.btnTake.UseVisualStyleBackColor = true;
			this.btnTake.Click += new System.EventHandler(this.btnTake_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
            this.btnCancel.Tag = "0";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblFootDivider
			// 
			resources.ApplyResources(this.lblFootDivider, "lblFootDivider");
			this.lblFootDivider.Name = "lblFootDivider";
			// 
			// pnlHeader
			// 
			this.pnlHeader.BackColor = System.Drawing.Color.White;
			this.pnlHeader.Controls.Add(this.lblHeadDivider);
			this.pnlHeader.Controls.Add(this.lblDescription);
			this.pnlHeader.Controls.Add(this.lblCaption);
			this.pnlHeader.Controls.Add(this.pbIcon);
			resources.ApplyResources(this.pnlHeader, "pnlHeader");
			this.pnlHeader.Name = "pnlHeader";
			// 
			// lblHeadDivider
			// 
			resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
			this.lblHeadDivider.Name = "lblHeadDivider";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// lblCaption
			// 
			resources.ApplyResources(this.lblCaption, "lblCaption");
			this.lblCaption.Name = "lblCaption";
			// 
			// pbIcon
			// 
			resources.ApplyResources(this.pbIcon, "pbIcon");
			this.pbIcon.Name = "pbIcon";
			this.pbIcon.TabStop = false;
			// 
			// chkPublic
			// 
			resources.ApplyResources(this.chkPublic, "chkPublic");
			this.chkPublic.Name = "chkPublic";
			this.chkPublic.UseVisualStyleBackColor = true;
			// 
			// frmPersNeuSuche
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkPublic);
			this.Controls.Add(this.pnlHeader);
			this.Controls.Add(this.pnlFooter);
			this.Controls.Add(this.lblModulGroup);
			this.Controls.Add(this.ctrlDataClassGrid1);
			this.Controls.Add(this.cboGender);
			this.Controls.Add(this.cboModulOwner);
			this.Controls.Add(this.luePersKat);
			this.Controls.Add(this.lb_Vorname);
			this.Controls.Add(this.lb_Anrede);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txt_Suchname);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txt_Vorname);
			this.Controls.Add(this.txt_Nachname);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPersNeuSuche";
			this.Load += new System.EventHandler(this.frm_PersNeuSuche_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPersNeuSuche_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.cboGender.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboModulOwner.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luePersKat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid1)).EndInit();
			this.pnlFooter.ResumeLayout(false);
			this.pnlHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion
		
		private Label label4;
		private Label label3;
		private TextBox txt_Nachname;
		private TextBox txt_Vorname;
		private TextBox txt_Suchname;
		private Label label2;
		private Label lb_Anrede;
		private Label lb_Vorname;
		private Button btn_aufnahme;
		private DevExpress.XtraEditors.LookUpEdit luePersKat;
		private System.Windows.Forms.Timer timer;
		private DevExpress.XtraEditors.LookUpEdit cboModulOwner;
		private DevExpress.XtraEditors.LookUpEdit cboGender;
		private Jalbeno.Core.Forms.ctrlDataClassGrid ctrlDataClassGrid1;
        private System.Windows.Forms.Label lblModulGroup;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.LabelWithDivider lblFootDivider;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.LabelWithDivider lblHeadDivider;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.PictureBox pbIcon;
		private Button btnCancel;
		private CheckBox chkPublic;
		private Button btnTake;
	}
}
