/*
 * Edits a department's duty-roster layout settings in two tabs: the activity categories shown as
 * qualifications, and the day-note display settings. The caller sets Department, and optionally
 * IsDepartmentReadOnly, before the dialog is shown. Load fills the category tree from the stored
 * names, falling back to one default category, and hands the same department to the day-note
 * control. OK writes the tree's checked names back, sorts the day-note settings by OrderNumber and
 * reassigns the settings object, while Cancel closes without those writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Core;
using Jalbeno.Core.Controls.Filter;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
  public class LayoutSettingsDialog : Form
  {
    public LayoutSettingsDialog()
    {
      // Must run first: lblWarning is created here and is used two lines below.
      InitializeComponent();

      // The designer has no resources or department, so setup stops here.
      if (DesignUtilities.InDesignMode)
        return;

      IsDepartmentReadOnly = false;
      lblWarning.Appearance.Image = ImageResources.Warning_12x12;
    }

    #region Properties
    private ts_DataDienstplanArten m_department;
    /// <summary>
    /// Must be set before the dialog loads, because Load dereferences it without a null check.
    /// </summary>
    public ts_DataDienstplanArten Department
    {
      get { return m_department; }
      set { m_department = value; }
    }

    /// <summary>
    /// Only read during Load, so it must be set before the dialog is shown; the default false hides
    /// the warning.
    /// </summary>
    public bool IsDepartmentReadOnly { get; set; }

    #endregion

    private void LayoutSettingsDialog_Load(object sender, EventArgs e)
    {
      // In the designer Department is never set, so Load skips everything.
      if (DesignUtilities.InDesignMode)
        return;

      // If no categories chosen by the user, print a default category as fallback
      if (Department.DutyRosterLayoutSettings.QualificationActivityCategories == null)
        Department.DutyRosterLayoutSettings.QualificationActivityCategories = new string[] { TreeViewHelper.GetNameForCategory(ts_Category.Zusatzqualifikation) };

      // The tree gets its own List copy, so checking or unchecking nodes leaves the stored array
      // untouched until btnOk writes the names back.
      tvQualificationActivityCategories.ActiveNodeNames = Department.DutyRosterLayoutSettings.QualificationActivityCategories == null ? null : Department.DutyRosterLayoutSettings.QualificationActivityCategories.ToList();

      // The warning stays visible only while IsDepartmentReadOnly is true.
      if (!IsDepartmentReadOnly)
        lciWarning.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

      // The day-note control gets the same department instance whose settings btnOk sorts and
      // stores.
      ctrlDayNoteCategories1.Department = Department;
    }

    /// <summary>
    /// Action when forward btn is clicked
    /// getting the selected qualification categories and save them in the layout settings
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      // A null from the tree is stored as null, and the next Load then replaces it with the
      // default qualification category.
      Department.DutyRosterLayoutSettings.QualificationActivityCategories = tvQualificationActivityCategories.ActiveNodeNames == null ? null : tvQualificationActivityCategories.ActiveNodeNames.ToArray();
      // Stores the daily note settings sorted by OrderNumber. OrderBy throws if the list is null.
      Department.DutyRosterLayoutSettings.DailyNoteDisplaySetting = Department.DutyRosterLayoutSettings.DailyNoteDisplaySetting.OrderBy(n => n.OrderNumber).ToList();
      // Assigns the settings object back to itself so the property setter runs on the changed
      // settings; dropping this line skips whatever that setter does.
      Department.DutyRosterLayoutSettings = Department.DutyRosterLayoutSettings;
      // Setting DialogResult before closing lets a ShowDialog caller see OK and read the updated
      // Department.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Action when cancel button is clicked
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Cancel skips the category and ordering writes that btnOk makes.
      this.DialogResult = DialogResult.Cancel;
      // The caller sees Cancel; settings stay as they were before btnOk would have written them.
      this.Close();
    }

    #region Designer

    private IContainer components;
    private ctrlActivityCategoriesTreeView tvQualificationActivityCategories;
    private Button btnOk;
    private Button btnCancel;
    private DevExpress.XtraEditors.LabelControl lblWarning;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem lciWarning;
    private DevExpress.XtraLayout.LayoutControlItem lciOk;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.LayoutControlItem lciCancel;
    private ctrlDayNoteCategories ctrlDayNoteCategories1;
    private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
    private DevExpress.XtraLayout.LayoutControlGroup lcgQualifications;
    private DevExpress.XtraLayout.LayoutControlItem lciTree;
    private DevExpress.XtraLayout.LayoutControlGroup lcgDayNotes;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

    /// <summary>
    /// Disposes the designer container when one exists; child controls are disposed by the base
    /// Form through its Controls collection.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a tabbed layout: the qualification tree and the day-note control on separate tabs,
    /// with a warning row and a fixed-size OK/Cancel row beneath. Texts and most sizes come from
    /// the form's resources.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(LayoutSettingsDialog));
      this.btnOk = new Button();
      this.btnCancel = new Button();
      this.tvQualificationActivityCategories = new ctrlActivityCategoriesTreeView();
      this.lblWarning = new DevExpress.XtraEditors.LabelControl();
      this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
      this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.lciWarning = new DevExpress.XtraLayout.LayoutControlItem();
      this.lciOk = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.lciCancel = new DevExpress.XtraLayout.LayoutControlItem();
      this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
      this.lcgQualifications = new DevExpress.XtraLayout.LayoutControlGroup();
      this.lciTree = new DevExpress.XtraLayout.LayoutControlItem();
      this.lcgDayNotes = new DevExpress.XtraLayout.LayoutControlGroup();
      this.ctrlDayNoteCategories1 = new ctrlDayNoteCategories();
      this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
      ((ISupportInitialize)(this.layoutControl1)).BeginInit();
      this.layoutControl1.SuspendLayout();
      ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
      ((ISupportInitialize)(this.lciWarning)).BeginInit();
      ((ISupportInitialize)(this.lciOk)).BeginInit();
      ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((ISupportInitialize)(this.lciCancel)).BeginInit();
      ((ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
      ((ISupportInitialize)(this.lcgQualifications)).BeginInit();
      ((ISupportInitialize)(this.lciTree)).BeginInit();
      ((ISupportInitialize)(this.lcgDayNotes)).BeginInit();
      ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.Name = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
      // 
      // tvQualificationActivityCategories
      // 
      resources.ApplyResources(this.tvQualificationActivityCategories, "tvQualificationActivityCategories");
      this.tvQualificationActivityCategories.Name = "tvQualificationActivityCategories";
      this.tvQualificationActivityCategories.NoChecketItemsAsEmptyList = false;
      this.tvQualificationActivityCategories.SelectionType = TreeViewSelectionType.MultiSelect;
      this.tvQualificationActivityCategories.ShowBorder = true;
      // 
      // lblWarning
      // 
      resources.ApplyResources(this.lblWarning, "lblWarning");
      this.lblWarning.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.lblWarning.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      this.lblWarning.Name = "lblWarning";
      this.lblWarning.StyleController = this.layoutControl1;
      // 
      // layoutControl1
      // 
      this.layoutControl1.Controls.Add(this.ctrlDayNoteCategories1);
      this.layoutControl1.Controls.Add(this.tvQualificationActivityCategories);
      this.layoutControl1.Controls.Add(this.btnOk);
      this.layoutControl1.Controls.Add(this.btnCancel);
      this.layoutControl1.Controls.Add(this.lblWarning);
      resources.ApplyResources(this.layoutControl1, "layoutControl1");
      this.layoutControl1.Name = "layoutControl1";
      this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(890, 486, 699, 712);
      this.layoutControl1.OptionsView.UseSkinIndents = false;
      this.layoutControl1.Root = this.layoutControlGroup1;
      // 
      // layoutControlGroup1
      // 
      resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
      this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup1.GroupBordersVisible = false;
      this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciWarning,
            this.lciOk,
            this.emptySpaceItem1,
            this.lciCancel,
            this.tabbedControlGroup1});
      this.layoutControlGroup1.Location = new Point(0, 0);
      this.layoutControlGroup1.Name = "Root";
      this.layoutControlGroup1.Size = new Size(386, 385);
      this.layoutControlGroup1.TextVisible = false;
      // 
      // lciWarning
      // 
      this.lciWarning.Control = this.lblWarning;
      resources.ApplyResources(this.lciWarning, "lciWarning");
      this.lciWarning.Location = new Point(0, 293);
      this.lciWarning.Name = "lciWarning";
      this.lciWarning.Size = new Size(386, 59);
      this.lciWarning.TextSize = new Size(0, 0);
      this.lciWarning.TextToControlDistance = 0;
      this.lciWarning.TextVisible = false;
      // 
      // lciOk
      // 
      this.lciOk.Control = this.btnOk;
      resources.ApplyResources(this.lciOk, "lciOk");
      this.lciOk.Location = new Point(216, 352);
      this.lciOk.MaxSize = new Size(85, 33);
      this.lciOk.MinSize = new Size(85, 33);
      this.lciOk.Name = "lciOk";
      this.lciOk.Size = new Size(85, 33);
      this.lciOk.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.lciOk.TextSize = new Size(0, 0);
      this.lciOk.TextToControlDistance = 0;
      this.lciOk.TextVisible = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
      this.emptySpaceItem1.Location = new Point(0, 352);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new Size(216, 33);
      this.emptySpaceItem1.TextSize = new Size(0, 0);
      // 
      // lciCancel
      // 
      this.lciCancel.Control = this.btnCancel;
      resources.ApplyResources(this.lciCancel, "lciCancel");
      this.lciCancel.Location = new Point(301, 352);
      this.lciCancel.MaxSize = new Size(85, 33);
      this.lciCancel.MinSize = new Size(85, 33);
      this.lciCancel.Name = "lciCancel";
      this.lciCancel.Size = new Size(85, 33);
      this.lciCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.lciCancel.TextSize = new Size(0, 0);
      this.lciCancel.TextToControlDistance = 0;
      this.lciCancel.TextVisible = false;
      // 
      // tabbedControlGroup1
      // 
      resources.ApplyResources(this.tabbedControlGroup1, "tabbedControlGroup1");
      this.tabbedControlGroup1.Location = new Point(0, 0);
      this.tabbedControlGroup1.Name = "tabbedControlGroup1";
      this.tabbedControlGroup1.SelectedTabPage = this.lcgQualifications;
      this.tabbedControlGroup1.SelectedTabPageIndex = 0;
      this.tabbedControlGroup1.Size = new Size(386, 293);
      this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgQualifications,
            this.lcgDayNotes});
      // 
      // lcgQualifications
      // 
      resources.ApplyResources(this.lcgQualifications, "lcgQualifications");
      this.lcgQualifications.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciTree});
      this.lcgQualifications.Location = new Point(0, 0);
      this.lcgQualifications.Name = "lcgQualifications";
      this.lcgQualifications.OptionsItemText.TextToControlDistance = 5;
      this.lcgQualifications.Size = new Size(378, 263);
      // 
      // lciTree
      // 
      this.lciTree.AppearanceItemCaption.Options.UseTextOptions = true;
      this.lciTree.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.lciTree.Control = this.tvQualificationActivityCategories;
      resources.ApplyResources(this.lciTree, "lciTree");
      this.lciTree.Location = new Point(0, 0);
      this.lciTree.Name = "lciTree";
      this.lciTree.Size = new Size(378, 263);
      this.lciTree.TextLocation = DevExpress.Utils.Locations.Top;
      this.lciTree.TextSize = new Size(271, 13);
      // 
      // lcgDayNotes
      // 
      resources.ApplyResources(this.lcgDayNotes, "lcgDayNotes");
      this.lcgDayNotes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
      this.lcgDayNotes.Location = new Point(0, 0);
      this.lcgDayNotes.Name = "lcgDayNotes";
      this.lcgDayNotes.OptionsItemText.TextToControlDistance = 5;
      this.lcgDayNotes.Size = new Size(378, 263);
      // 
      // ctrlDayNoteCategories1
      // 
      resources.ApplyResources(this.ctrlDayNoteCategories1, "ctrlDayNoteCategories1");
      this.ctrlDayNoteCategories1.Name = "ctrlDayNoteCategories1";
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this.ctrlDayNoteCategories1;
      resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
      this.layoutControlItem1.Location = new Point(0, 0);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Size = new Size(378, 263);
      this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
      this.layoutControlItem1.TextSize = new Size(271, 13);
      // 
      // LayoutSettingsDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.layoutControl1);
      this.Name = "LayoutSettingsDialog";
      this.Load += new EventHandler(this.LayoutSettingsDialog_Load);
      ((ISupportInitialize)(this.layoutControl1)).EndInit();
      this.layoutControl1.ResumeLayout(false);
      ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
      ((ISupportInitialize)(this.lciWarning)).EndInit();
      ((ISupportInitialize)(this.lciOk)).EndInit();
      ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((ISupportInitialize)(this.lciCancel)).EndInit();
      ((ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
      ((ISupportInitialize)(this.lcgQualifications)).EndInit();
      ((ISupportInitialize)(this.lciTree)).EndInit();
      ((ISupportInitialize)(this.lcgDayNotes)).EndInit();
      ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
