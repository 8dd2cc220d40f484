namespace Jalbeno.Perso.Forms.EinsatzPlan
{
  partial class HealthNoteDialogControl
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HealthNoteDialogControl));
      this.rbAllAbsents = new System.Windows.Forms.RadioButton();
      this.rbAbsentsWithEndOnDate = new System.Windows.Forms.RadioButton();
      this.lstContracts = new System.Windows.Forms.ListView();
      this.colName = new System.Windows.Forms.ColumnHeader();
      this.cboDepartments = new DevExpress.XtraEditors.LookUpEdit();
      this.dtpDate = new Jalbeno.Framework.Forms.NullableDatePicker();
      this.chkPrintNote = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.cboDepartments.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // rbAllAbsents
      // 
      resources.ApplyResources(this.rbAllAbsents, "rbAllAbsents");
      this.rbAllAbsents.Name = "rbAllAbsents";
      this.rbAllAbsents.TabStop = true;
      this.rbAllAbsents.UseVisualStyleBackColor = true;
      // 
      // rbAbsentsWithEndOnDate
      // 
      resources.ApplyResources(this.rbAbsentsWithEndOnDate, "rbAbsentsWithEndOnDate");
      this.rbAbsentsWithEndOnDate.Checked = true;
      this.rbAbsentsWithEndOnDate.Name = "rbAbsentsWithEndOnDate";
      this.rbAbsentsWithEndOnDate.TabStop = true;
      this.rbAbsentsWithEndOnDate.UseVisualStyleBackColor = true;
      this.rbAbsentsWithEndOnDate.CheckedChanged += new System.EventHandler(this.rbAbsentsWithEndOnDate_CheckedChanged);
      // 
      // lstContracts
      // 
      resources.ApplyResources(this.lstContracts, "lstContracts");
      this.lstContracts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
      this.colName});
      this.lstContracts.FullRowSelect = true;
      this.lstContracts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lstContracts.HideSelection = false;
      this.lstContracts.MultiSelect = false;
      this.lstContracts.Name = "lstContracts";
      this.lstContracts.UseCompatibleStateImageBehavior = false;
      this.lstContracts.View = System.Windows.Forms.View.Details;
      this.lstContracts.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstContracts_ItemSelectionChanged);
      this.lstContracts.Enter += new System.EventHandler(this.lstContracts_Enter);
      // 
      // colName
      // 
      resources.ApplyResources(this.colName, "colName");
      // 
      // cboDepartments
      // 
      resources.ApplyResources(this.cboDepartments, "cboDepartments");
      this.cboDepartments.Name = "cboDepartments";
      this.cboDepartments.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
      new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDepartments.Properties.Buttons"))))});
      this.cboDepartments.EditValueChanged += new System.EventHandler(this.cboDepartments_EditValueChanged);
      // 
      // dtpDate
      // 
      resources.ApplyResources(this.dtpDate, "dtpDate");
      this.dtpDate.MaximumSize = new System.Drawing.Size(78, 20);
      this.dtpDate.MinimumSize = new System.Drawing.Size(78, 20);
      this.dtpDate.Name = "dtpDate";
      this.dtpDate.Value = null;
      this.dtpDate.ValueHasChanged += new System.EventHandler(this.dtpDate_ValueHasChanged);
      // 
      // chkPrintNote
      // 
      resources.ApplyResources(this.chkPrintNote, "chkPrintNote");
      this.chkPrintNote.Checked = true;
      this.chkPrintNote.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkPrintNote.Name = "chkPrintNote";
      this.chkPrintNote.UseVisualStyleBackColor = true;
      // 
      // HealthNoteDialogControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.chkPrintNote);
      this.Controls.Add(this.cboDepartments);
      this.Controls.Add(this.dtpDate);
      this.Controls.Add(this.lstContracts);
      this.Controls.Add(this.rbAbsentsWithEndOnDate);
      this.Controls.Add(this.rbAllAbsents);
      this.Name = "HealthNoteDialogControl";
      this.Load += new System.EventHandler(this.Gesundschreiben_Load);
      ((System.ComponentModel.ISupportInitialize)(this.cboDepartments.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.RadioButton rbAllAbsents;
    private System.Windows.Forms.RadioButton rbAbsentsWithEndOnDate;
    private System.Windows.Forms.ListView lstContracts;
    private Jalbeno.Framework.Forms.NullableDatePicker dtpDate;
    private DevExpress.XtraEditors.LookUpEdit cboDepartments;
    private System.Windows.Forms.ColumnHeader colName;
    private System.Windows.Forms.CheckBox chkPrintNote;
  }
}
