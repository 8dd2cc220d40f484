namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
	partial class frmDradaNixPrintSettings
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDradaNixPrintSettings));
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblCaption = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.pnlFooter = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
			this.scTotal = new System.Windows.Forms.SplitContainer();
			this.gbFilterTypes = new System.Windows.Forms.GroupBox();
			this.chkDailyTasks = new System.Windows.Forms.CheckBox();
			this.chkActivityBound = new System.Windows.Forms.CheckBox();
			this.ctrlActivityCategoriesTreeView = new Jalbeno.Core.Controls.Filter.ctrlActivityCategoriesTreeView();
			this.gbSortingGrouping = new System.Windows.Forms.GroupBox();
			this.chkGroupCountdowns = new System.Windows.Forms.CheckBox();
			this.cboGrouping = new Jalbeno.Framework.Forms.MultiColumnComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.gbFilterWorkgroups = new System.Windows.Forms.GroupBox();
			this.chklbWorkgroups = new System.Windows.Forms.CheckedListBox();
			this.gbNotes = new System.Windows.Forms.GroupBox();
			this.lblEmptyRowsPerDay = new System.Windows.Forms.Label();
			this.nudEmptyRowsPerCount = new System.Windows.Forms.NumericUpDown();
			this.chkShowPeriodNotes = new System.Windows.Forms.CheckBox();
			this.gbColumnsRows = new System.Windows.Forms.GroupBox();
			this.chkPrintShifts = new System.Windows.Forms.CheckBox();
			this.chkWithoutEmptyRows = new System.Windows.Forms.CheckBox();
			this.gbHeader = new System.Windows.Forms.GroupBox();
			this.txtHeader = new System.Windows.Forms.TextBox();
			this.bsData = new System.Windows.Forms.BindingSource(this.components);
			this.pnlHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.pnlFooter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scTotal)).BeginInit();
			this.scTotal.Panel1.SuspendLayout();
			this.scTotal.Panel2.SuspendLayout();
			this.scTotal.SuspendLayout();
			this.gbFilterTypes.SuspendLayout();
			this.gbSortingGrouping.SuspendLayout();
			this.gbFilterWorkgroups.SuspendLayout();
			this.gbNotes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudEmptyRowsPerCount)).BeginInit();
			this.gbColumnsRows.SuspendLayout();
			this.gbHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsData)).BeginInit();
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
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
			// scTotal
			// 
			resources.ApplyResources(this.scTotal, "scTotal");
			this.scTotal.Name = "scTotal";
			// 
			// scTotal.Panel1
			// 
			this.scTotal.Panel1.Controls.Add(this.gbFilterTypes);
			this.scTotal.Panel1.Controls.Add(this.gbSortingGrouping);
			// 
			// scTotal.Panel2
			// 
			this.scTotal.Panel2.Controls.Add(this.gbFilterWorkgroups);
			this.scTotal.Panel2.Controls.Add(this.gbNotes);
			this.scTotal.Panel2.Controls.Add(this.gbColumnsRows);
			this.scTotal.Panel2.Controls.Add(this.gbHeader);
			// 
			// gbFilterTypes
			// 
			this.gbFilterTypes.Controls.Add(this.chkDailyTasks);
			this.gbFilterTypes.Controls.Add(this.chkActivityBound);
			this.gbFilterTypes.Controls.Add(this.ctrlActivityCategoriesTreeView);
			resources.ApplyResources(this.gbFilterTypes, "gbFilterTypes");
			this.gbFilterTypes.Name = "gbFilterTypes";
			this.gbFilterTypes.TabStop = false;
			// 
			// chkDailyTasks
			// 
			resources.ApplyResources(this.chkDailyTasks, "chkDailyTasks");
			this.chkDailyTasks.Checked = true;
			this.chkDailyTasks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDailyTasks.Name = "chkDailyTasks";
			this.chkDailyTasks.UseVisualStyleBackColor = true;
			// 
			// chkActivityBound
			// 
			resources.ApplyResources(this.chkActivityBound, "chkActivityBound");
			this.chkActivityBound.Checked = true;
			this.chkActivityBound.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkActivityBound.Name = "chkActivityBound";
			this.chkActivityBound.UseVisualStyleBackColor = true;
			this.chkActivityBound.CheckedChanged += new System.EventHandler(this.chkActivityBound_CheckedChanged);
			// 
			// ctrlActivityCategoriesTreeView
			// 
			resources.ApplyResources(this.ctrlActivityCategoriesTreeView, "ctrlActivityCategoriesTreeView");
			this.ctrlActivityCategoriesTreeView.Name = "ctrlActivityCategoriesTreeView";
			this.ctrlActivityCategoriesTreeView.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.CheckBoxes;
			this.ctrlActivityCategoriesTreeView.ShowBorder = true;
			// 
			// gbSortingGrouping
			// 
			this.gbSortingGrouping.Controls.Add(this.chkGroupCountdowns);
			this.gbSortingGrouping.Controls.Add(this.cboGrouping);
			this.gbSortingGrouping.Controls.Add(this.label1);
			resources.ApplyResources(this.gbSortingGrouping, "gbSortingGrouping");
			this.gbSortingGrouping.Name = "gbSortingGrouping";
			this.gbSortingGrouping.TabStop = false;
			// 
			// chkGroupCountdowns
			// 
			resources.ApplyResources(this.chkGroupCountdowns, "chkGroupCountdowns");
			this.chkGroupCountdowns.Checked = true;
			this.chkGroupCountdowns.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGroupCountdowns.Name = "chkGroupCountdowns";
			this.chkGroupCountdowns.UseVisualStyleBackColor = true;
			// 
			// cboGrouping
			// 
			this.cboGrouping.AllowNull = true;
			resources.ApplyResources(this.cboGrouping, "cboGrouping");
			this.cboGrouping.AutoComplete = false;
			this.cboGrouping.AutoDropdown = false;
			this.cboGrouping.BackColorEven = System.Drawing.Color.White;
			this.cboGrouping.BackColorOdd = System.Drawing.Color.White;
			this.cboGrouping.ColumnWidthDefault = 75;
			this.cboGrouping.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboGrouping.ExtendLastColumn = false;
			this.cboGrouping.FormattingEnabled = true;
			this.cboGrouping.LinkedColumnIndex = 0;
			this.cboGrouping.LinkedTextBox = null;
			this.cboGrouping.Name = "cboGrouping";
			this.cboGrouping.NoAutoCompleteEvent = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// gbFilterWorkgroups
			// 
			this.gbFilterWorkgroups.Controls.Add(this.chklbWorkgroups);
			resources.ApplyResources(this.gbFilterWorkgroups, "gbFilterWorkgroups");
			this.gbFilterWorkgroups.Name = "gbFilterWorkgroups";
			this.gbFilterWorkgroups.TabStop = false;
			// 
			// chklbWorkgroups
			// 
			resources.ApplyResources(this.chklbWorkgroups, "chklbWorkgroups");
			this.chklbWorkgroups.FormattingEnabled = true;
			this.chklbWorkgroups.Name = "chklbWorkgroups";
			// 
			// gbNotes
			// 
			this.gbNotes.Controls.Add(this.lblEmptyRowsPerDay);
			this.gbNotes.Controls.Add(this.nudEmptyRowsPerCount);
			this.gbNotes.Controls.Add(this.chkShowPeriodNotes);
			resources.ApplyResources(this.gbNotes, "gbNotes");
			this.gbNotes.Name = "gbNotes";
			this.gbNotes.TabStop = false;
			// 
			// lblEmptyRowsPerDay
			// 
			resources.ApplyResources(this.lblEmptyRowsPerDay, "lblEmptyRowsPerDay");
			this.lblEmptyRowsPerDay.Name = "lblEmptyRowsPerDay";
			// 
			// nudEmptyRowsPerCount
			// 
			resources.ApplyResources(this.nudEmptyRowsPerCount, "nudEmptyRowsPerCount");
			this.nudEmptyRowsPerCount.Name = "nudEmptyRowsPerCount";
			// 
			// chkShowPeriodNotes
			// 
			resources.ApplyResources(this.chkShowPeriodNotes, "chkShowPeriodNotes");
			this.chkShowPeriodNotes.Name = "chkShowPeriodNotes";
			this.chkShowPeriodNotes.UseVisualStyleBackColor = true;
			// 
			// gbColumnsRows
			// 
			this.gbColumnsRows.Controls.Add(this.chkPrintShifts);
			this.gbColumnsRows.Controls.Add(this.chkWithoutEmptyRows);
			resources.ApplyResources(this.gbColumnsRows, "gbColumnsRows");
			this.gbColumnsRows.Name = "gbColumnsRows";
			this.gbColumnsRows.TabStop = false;
			// 
			// chkPrintShifts
			// 
			resources.ApplyResources(this.chkPrintShifts, "chkPrintShifts");
			this.chkPrintShifts.Name = "chkPrintShifts";
			this.chkPrintShifts.UseVisualStyleBackColor = true;
			// 
			// chkWithoutEmptyRows
			// 
			resources.ApplyResources(this.chkWithoutEmptyRows, "chkWithoutEmptyRows");
			this.chkWithoutEmptyRows.Name = "chkWithoutEmptyRows";
			this.chkWithoutEmptyRows.UseVisualStyleBackColor = true;
			// 
			// gbHeader
			// 
			this.gbHeader.Controls.Add(this.txtHeader);
			resources.ApplyResources(this.gbHeader, "gbHeader");
			this.gbHeader.Name = "gbHeader";
			this.gbHeader.TabStop = false;
			// 
			// txtHeader
			// 
			resources.ApplyResources(this.txtHeader, "txtHeader");
			this.txtHeader.Name = "txtHeader";
			// 
			// frmDradaNixPrintSettings
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.scTotal);
			this.Controls.Add(this.pnlFooter);
			this.Controls.Add(this.pnlHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDradaNixPrintSettings";
			this.ShowIcon = false;
			this.pnlHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.pnlFooter.ResumeLayout(false);
			this.scTotal.Panel1.ResumeLayout(false);
			this.scTotal.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scTotal)).EndInit();
			this.scTotal.ResumeLayout(false);
			this.gbFilterTypes.ResumeLayout(false);
			this.gbFilterTypes.PerformLayout();
			this.gbSortingGrouping.ResumeLayout(false);
			this.gbSortingGrouping.PerformLayout();
			this.gbFilterWorkgroups.ResumeLayout(false);
			this.gbNotes.ResumeLayout(false);
			this.gbNotes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudEmptyRowsPerCount)).EndInit();
			this.gbColumnsRows.ResumeLayout(false);
			this.gbColumnsRows.PerformLayout();
			this.gbHeader.ResumeLayout(false);
			this.gbHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.PictureBox pbIcon;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.LabelWithDivider lblHeadDivider;
		private System.Windows.Forms.Panel pnlFooter;
		private System.Windows.Forms.LabelWithDivider lblFootDivider;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.SplitContainer scTotal;
		private System.Windows.Forms.GroupBox gbSortingGrouping;
		private System.Windows.Forms.GroupBox gbFilterTypes;
		private System.Windows.Forms.GroupBox gbFilterWorkgroups;
		private System.Windows.Forms.BindingSource bsData;
		private System.Windows.Forms.CheckBox chkGroupCountdowns;
		private Jalbeno.Framework.Forms.MultiColumnComboBox cboGrouping;
		private System.Windows.Forms.Label label1;
		private Jalbeno.Core.Controls.Filter.ctrlActivityCategoriesTreeView ctrlActivityCategoriesTreeView;
		private System.Windows.Forms.CheckBox chkActivityBound;
		private System.Windows.Forms.CheckBox chkDailyTasks;
		private System.Windows.Forms.CheckedListBox chklbWorkgroups;
		private System.Windows.Forms.GroupBox gbColumnsRows;
		private System.Windows.Forms.CheckBox chkPrintShifts;
		private System.Windows.Forms.CheckBox chkWithoutEmptyRows;
		private System.Windows.Forms.GroupBox gbNotes;
		private System.Windows.Forms.CheckBox chkShowPeriodNotes;
		private System.Windows.Forms.Label lblEmptyRowsPerDay;
		private System.Windows.Forms.NumericUpDown nudEmptyRowsPerCount;
		private System.Windows.Forms.GroupBox gbHeader;
		private System.Windows.Forms.TextBox txtHeader;
	}
}
