using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    partial class frmPrintDayDialog
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintDayDialog));
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.pnlFooter = new System.Windows.Forms.Panel();
			this.btnOK = new Jalbeno.Framework.Forms.SplitButton();
			this.mnuFormat = new System.Windows.Forms.ContextMenuStrip();
			this.tsmiExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiWord = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPdf = new System.Windows.Forms.ToolStripMenuItem();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbWorkingCellPos = new System.Windows.Forms.RadioButton();
			this.rbStartTimeWorkingCellPos = new System.Windows.Forms.RadioButton();
			this.rbStartTimeName = new System.Windows.Forms.RadioButton();
			this.clstDepartments = new System.Windows.Forms.CheckedListBox();
			this.lblDepartment = new System.Windows.Forms.Label();
			this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
			this.lblSelection = new System.Windows.Forms.LabelWithDivider();
			this.dtpDate = new Jalbeno.Framework.Forms.NullableDatePicker();
			this.pnlHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.pnlFooter.SuspendLayout();
			this.mnuFormat.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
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
			// pnlFooter
			// 
			this.pnlFooter.Controls.Add(this.btnOK);
			this.pnlFooter.Controls.Add(this.btnCancel);
			this.pnlFooter.Controls.Add(this.lblFootDivider);
			resources.ApplyResources(this.pnlFooter, "pnlFooter");
			this.pnlFooter.Name = "pnlFooter";
			// 
			// btnOK
			// 
			this.btnOK.AlwaysShowMenu = false;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.ContextMenuStrip = this.mnuFormat;
			this.btnOK.Name = "btnOK";
			this.btnOK.SplitMenuStrip = this.mnuFormat;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click_1);
			// 
			// mnuFormat
			// 
			this.mnuFormat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExcel,
            this.tsmiWord,
            this.tsmiPdf});
			this.mnuFormat.Name = "contextMenuStrip1";
			resources.ApplyResources(this.mnuFormat, "mnuFormat");
			// 
			// tsmiExcel
			// 
			this.tsmiExcel.Name = "tsmiExcel";
			resources.ApplyResources(this.tsmiExcel, "tsmiExcel");
			this.tsmiExcel.Click += new System.EventHandler(this.tsmiExcel_Click);
			// 
			// tsmiWord
			// 
			this.tsmiWord.Name = "tsmiWord";
			resources.ApplyResources(this.tsmiWord, "tsmiWord");
			this.tsmiWord.Click += new System.EventHandler(this.tsmiWord_Click);
			// 
			// tsmiPdf
			// 
			this.tsmiPdf.Name = "tsmiPdf";
			resources.ApplyResources(this.tsmiPdf, "tsmiPdf");
			this.tsmiPdf.Click += new System.EventHandler(this.tsmiPdf_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblFootDivider
			// 
			resources.ApplyResources(this.lblFootDivider, "lblFootDivider");
			this.lblFootDivider.Name = "lblFootDivider";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbWorkingCellPos);
			this.groupBox1.Controls.Add(this.rbStartTimeWorkingCellPos);
			this.groupBox1.Controls.Add(this.rbStartTimeName);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// rbWorkingCellPos
			// 
			resources.ApplyResources(this.rbWorkingCellPos, "rbWorkingCellPos");
			this.rbWorkingCellPos.Name = "rbWorkingCellPos";
			this.rbWorkingCellPos.UseVisualStyleBackColor = true;
			// 
			// rbStartTimeWorkingCellPos
			// 
			resources.ApplyResources(this.rbStartTimeWorkingCellPos, "rbStartTimeWorkingCellPos");
			this.rbStartTimeWorkingCellPos.Name = "rbStartTimeWorkingCellPos";
			this.rbStartTimeWorkingCellPos.UseVisualStyleBackColor = true;
			// 
			// rbStartTimeName
			// 
			resources.ApplyResources(this.rbStartTimeName, "rbStartTimeName");
			this.rbStartTimeName.Checked = true;
			this.rbStartTimeName.Name = "rbStartTimeName";
			this.rbStartTimeName.TabStop = true;
			this.rbStartTimeName.UseVisualStyleBackColor = true;
			// 
			// clstDepartments
			// 
			this.clstDepartments.FormattingEnabled = true;
			resources.ApplyResources(this.clstDepartments, "clstDepartments");
			this.clstDepartments.Name = "clstDepartments";
			// 
			// lblDepartment
			// 
			resources.ApplyResources(this.lblDepartment, "lblDepartment");
			this.lblDepartment.Name = "lblDepartment";
			// 
			// labelWithDivider1
			// 
			resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
			this.labelWithDivider1.Name = "labelWithDivider1";
			// 
			// lblSelection
			// 
			resources.ApplyResources(this.lblSelection, "lblSelection");
			this.lblSelection.Name = "lblSelection";
			// 
			// dtpDate
			// 
			resources.ApplyResources(this.dtpDate, "dtpDate");
			this.dtpDate.MaximumSize = new System.Drawing.Size(1000, 20);
 			this.dtpDate.MinimumSize = new System.Drawing.Size(78, 20);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Value = null;
			// 
			// frmPrintDayDialog
			// 
			resources.ApplyResources(this, "$this");
		    this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.labelWithDivider1);
			this.Controls.Add(this.lblSelection);
			this.Controls.Add(this.clstDepartments);
			this.Controls.Add(this.lblDepartment);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.pnlFooter);
			this.Controls.Add(this.pnlHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPrintDayDialog_HelpRequested);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPrintDayDialog";
			this.ShowIcon = false;
			this.pnlHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.pnlFooter.ResumeLayout(false);
			this.pnlFooter.PerformLayout();
			this.mnuFormat.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.PictureBox pbIcon;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.LabelWithDivider lblHeadDivider;
		private System.Windows.Forms.Panel pnlFooter;
		private System.Windows.Forms.LabelWithDivider lblFootDivider;
		private System.Windows.Forms.Button btnCancel;
		private Jalbeno.Framework.Forms.NullableDatePicker dtpDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbStartTimeWorkingCellPos;
		private System.Windows.Forms.RadioButton rbStartTimeName;
		private System.Windows.Forms.CheckedListBox clstDepartments;
		private System.Windows.Forms.Label lblDepartment;
		private System.Windows.Forms.LabelWithDivider lblSelection;
		private System.Windows.Forms.LabelWithDivider labelWithDivider1;
		private System.Windows.Forms.RadioButton rbWorkingCellPos;
		private Jalbeno.Framework.Forms.SplitButton btnOK;
		private System.Windows.Forms.ContextMenuStrip mnuFormat;
		private System.Windows.Forms.ToolStripMenuItem tsmiExcel;
		private System.Windows.Forms.ToolStripMenuItem tsmiWord;
		private System.Windows.Forms.ToolStripMenuItem tsmiPdf;
    }
}
