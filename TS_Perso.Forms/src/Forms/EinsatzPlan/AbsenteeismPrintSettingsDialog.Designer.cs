namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    partial class AbsenteeismPrintSettingsDialog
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbsenteeismPrintSettingsDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.xtcPage = new DevExpress.XtraTab.XtraTabControl();
            this.xtpPageSettings = new DevExpress.XtraTab.XtraTabPage();
            this.xtpFonts = new DevExpress.XtraTab.XtraTabPage();
            this.lblSumValues = new System.Windows.Forms.Label();
            this.fiSumValues = new Jalbeno.Framework.Forms.Controls.FontInfoControl();
            this.lblSumHeaders = new System.Windows.Forms.Label();
            this.fiSums = new Jalbeno.Framework.Forms.Controls.FontInfoControl();
            this.lblDuties = new System.Windows.Forms.Label();
            this.fiDuties = new Jalbeno.Framework.Forms.Controls.FontInfoControl();
            this.lblDatesHeader = new System.Windows.Forms.Label();
            this.fiDates = new Jalbeno.Framework.Forms.Controls.FontInfoControl();
            this.lblDepartments = new System.Windows.Forms.Label();
            this.lblPersons = new System.Windows.Forms.Label();
            this.fiDepartments = new Jalbeno.Framework.Forms.Controls.FontInfoControl();
            this.fiPersons = new Jalbeno.Framework.Forms.Controls.FontInfoControl();
            this.lblWDActivityTypeFonts = new System.Windows.Forms.LabelWithDivider();
            this.lblWDBaseFont = new System.Windows.Forms.LabelWithDivider();
            this.fiDefault = new Jalbeno.Framework.Forms.Controls.FontInfoControl();
            this.xtpColumns = new DevExpress.XtraTab.XtraTabPage();
            this.lblPersonsColumnWidth = new System.Windows.Forms.Label();
            this.lblDatesColumnWidth = new System.Windows.Forms.Label();
            this.lblSumsColumnWidth = new System.Windows.Forms.Label();
            this.txtPersonsColumnWidth = new DevExpress.XtraEditors.TextEdit();
            this.txtDatesColumnWidth = new DevExpress.XtraEditors.TextEdit();
            this.txtSumsColumnWidth = new DevExpress.XtraEditors.TextEdit();
            this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
            this.lblWDPageSettings = new System.Windows.Forms.LabelWithDivider();
            this.pageSettingsControl = new Jalbeno.Framework.Forms.Controls.PageSettingsControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xtcPage)).BeginInit();
            this.xtcPage.SuspendLayout();
            this.xtpPageSettings.SuspendLayout();
            this.xtpFonts.SuspendLayout();
            this.xtpColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonsColumnWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatesColumnWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSumsColumnWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // xtcPage
            // 
            resources.ApplyResources(this.xtcPage, "xtcPage");
            this.xtcPage.Name = "xtcPage";
            this.xtcPage.SelectedTabPage = this.xtpPageSettings;
            this.xtcPage.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtpPageSettings,
            this.xtpColumns,
            this.xtpFonts});
            // 
            // xtpPageSettings
            // 
            this.xtpPageSettings.Controls.Add(this.lblWDPageSettings);
            this.xtpPageSettings.Controls.Add(this.pageSettingsControl);
            this.xtpPageSettings.Name = "xtpPageSettings";
            resources.ApplyResources(this.xtpPageSettings, "xtpPageSettings");
            // 
            // xtpFonts
            // 
            this.xtpFonts.Controls.Add(this.lblSumValues);
            this.xtpFonts.Controls.Add(this.fiSumValues);
            this.xtpFonts.Controls.Add(this.lblSumHeaders);
            this.xtpFonts.Controls.Add(this.fiSums);
            this.xtpFonts.Controls.Add(this.lblDuties);
            this.xtpFonts.Controls.Add(this.fiDuties);
            this.xtpFonts.Controls.Add(this.lblDatesHeader);
            this.xtpFonts.Controls.Add(this.fiDates);
            this.xtpFonts.Controls.Add(this.lblDepartments);
            this.xtpFonts.Controls.Add(this.lblPersons);
            this.xtpFonts.Controls.Add(this.fiDepartments);
            this.xtpFonts.Controls.Add(this.fiPersons);
            this.xtpFonts.Controls.Add(this.lblWDActivityTypeFonts);
            this.xtpFonts.Controls.Add(this.lblWDBaseFont);
            this.xtpFonts.Controls.Add(this.fiDefault);
            this.xtpFonts.Name = "xtpFonts";
            resources.ApplyResources(this.xtpFonts, "xtpFonts");
            // 
            // lblSumValues
            // 
            resources.ApplyResources(this.lblSumValues, "lblSumValues");
            this.lblSumValues.Name = "lblSumValues";
            // 
            // fiSumValues
            // 
            this.fiSumValues.BackColor = System.Drawing.Color.Transparent;
            this.fiSumValues.LableAreaWidth = 120;
            resources.ApplyResources(this.fiSumValues, "fiSumValues");
            this.fiSumValues.Name = "fiSumValues";
            this.fiSumValues.ShowCapitalize = true;
            this.fiSumValues.ShowFontFamily = false;
            this.fiSumValues.ShowFontSize = true;
            this.fiSumValues.ShowFontStyle = true;
            // 
            // lblSumHeaders
            // 
            resources.ApplyResources(this.lblSumHeaders, "lblSumHeaders");
            this.lblSumHeaders.Name = "lblSumHeaders";
            // 
            // fiSums
            // 
            this.fiSums.BackColor = System.Drawing.Color.Transparent;
            this.fiSums.LableAreaWidth = 120;
            resources.ApplyResources(this.fiSums, "fiSums");
            this.fiSums.Name = "fiSums";
            this.fiSums.ShowCapitalize = true;
            this.fiSums.ShowFontFamily = false;
            this.fiSums.ShowFontSize = true;
            this.fiSums.ShowFontStyle = true;
            // 
            // lblDuties
            // 
            resources.ApplyResources(this.lblDuties, "lblDuties");
            this.lblDuties.Name = "lblDuties";
            // 
            // fiDuties
            // 
            this.fiDuties.BackColor = System.Drawing.Color.Transparent;
            this.fiDuties.LableAreaWidth = 120;
            resources.ApplyResources(this.fiDuties, "fiDuties");
            this.fiDuties.Name = "fiDuties";
            this.fiDuties.ShowCapitalize = true;
            this.fiDuties.ShowFontFamily = false;
            this.fiDuties.ShowFontSize = true;
            this.fiDuties.ShowFontStyle = true;
            // 
            // lblDatesHeader
            // 
            resources.ApplyResources(this.lblDatesHeader, "lblDatesHeader");
            this.lblDatesHeader.Name = "lblDatesHeader";
            // 
            // fiDates
            // 
            this.fiDates.BackColor = System.Drawing.Color.Transparent;
            this.fiDates.LableAreaWidth = 120;
            resources.ApplyResources(this.fiDates, "fiDates");
            this.fiDates.Name = "fiDates";
            this.fiDates.ShowCapitalize = true;
            this.fiDates.ShowFontFamily = false;
            this.fiDates.ShowFontSize = true;
            this.fiDates.ShowFontStyle = true;
            // 
            // lblDepartments
            // 
            resources.ApplyResources(this.lblDepartments, "lblDepartments");
            this.lblDepartments.Name = "lblDepartments";
            // 
            // lblPersons
            // 
            resources.ApplyResources(this.lblPersons, "lblPersons");
            this.lblPersons.Name = "lblPersons";
            // 
            // fiDepartments
            // 
            this.fiDepartments.BackColor = System.Drawing.Color.Transparent;
            this.fiDepartments.LableAreaWidth = 120;
            resources.ApplyResources(this.fiDepartments, "fiDepartments");
            this.fiDepartments.Name = "fiDepartments";
            this.fiDepartments.ShowCapitalize = true;
            this.fiDepartments.ShowFontFamily = false;
            this.fiDepartments.ShowFontSize = true;
            this.fiDepartments.ShowFontStyle = true;
            // 
            // fiPersons
            // 
            this.fiPersons.BackColor = System.Drawing.Color.Transparent;
            this.fiPersons.LableAreaWidth = 120;
            resources.ApplyResources(this.fiPersons, "fiPersons");
            this.fiPersons.Name = "fiPersons";
            this.fiPersons.ShowCapitalize = true;
            this.fiPersons.ShowFontFamily = false;
            this.fiPersons.ShowFontSize = true;
            this.fiPersons.ShowFontStyle = true;
            // 
            // lblWDActivityTypeFonts
            // 
            resources.ApplyResources(this.lblWDActivityTypeFonts, "lblWDActivityTypeFonts");
            this.lblWDActivityTypeFonts.Name = "lblWDActivityTypeFonts";
            // 
            // lblWDBaseFont
            // 
            resources.ApplyResources(this.lblWDBaseFont, "lblWDBaseFont");
            this.lblWDBaseFont.Name = "lblWDBaseFont";
            // 
            // fiDefault
            // 
            this.fiDefault.BackColor = System.Drawing.Color.Transparent;
            this.fiDefault.LableAreaWidth = 120;
            resources.ApplyResources(this.fiDefault, "fiDefault");
            this.fiDefault.Name = "fiDefault";
            this.fiDefault.ShowCapitalize = false;
            this.fiDefault.ShowFontFamily = true;
            this.fiDefault.ShowFontSize = true;
            this.fiDefault.ShowFontStyle = false;
            // 
            // xtpColumns
            // 
            this.xtpColumns.Controls.Add(this.labelWithDivider1);
            this.xtpColumns.Controls.Add(this.txtSumsColumnWidth);
            this.xtpColumns.Controls.Add(this.txtDatesColumnWidth);
            this.xtpColumns.Controls.Add(this.txtPersonsColumnWidth);
            this.xtpColumns.Controls.Add(this.lblSumsColumnWidth);
            this.xtpColumns.Controls.Add(this.lblDatesColumnWidth);
            this.xtpColumns.Controls.Add(this.lblPersonsColumnWidth);
            this.xtpColumns.Name = "xtpColumns";
            resources.ApplyResources(this.xtpColumns, "xtpColumns");
            // 
            // lblPersonsColumnWidth
            // 
            resources.ApplyResources(this.lblPersonsColumnWidth, "lblPersonsColumnWidth");
            this.lblPersonsColumnWidth.Name = "lblPersonsColumnWidth";
            // 
            // lblDatesColumnWidth
            // 
            resources.ApplyResources(this.lblDatesColumnWidth, "lblDatesColumnWidth");
            this.lblDatesColumnWidth.Name = "lblDatesColumnWidth";
            // 
            // lblSumsColumnWidth
            // 
            resources.ApplyResources(this.lblSumsColumnWidth, "lblSumsColumnWidth");
            this.lblSumsColumnWidth.Name = "lblSumsColumnWidth";
            // 
            // txtPersonsColumnWidth
            // 
            resources.ApplyResources(this.txtPersonsColumnWidth, "txtPersonsColumnWidth");
            this.txtPersonsColumnWidth.Name = "txtPersonsColumnWidth";
            // 
            // txtDatesColumnWidth
            // 
            resources.ApplyResources(this.txtDatesColumnWidth, "txtDatesColumnWidth");
            this.txtDatesColumnWidth.Name = "txtDatesColumnWidth";
            // 
            // txtSumsColumnWidth
            // 
            resources.ApplyResources(this.txtSumsColumnWidth, "txtSumsColumnWidth");
            this.txtSumsColumnWidth.Name = "txtSumsColumnWidth";
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // lblWDPageSettings
            // 
            resources.ApplyResources(this.lblWDPageSettings, "lblWDPageSettings");
            this.lblWDPageSettings.Name = "lblWDPageSettings";
            // 
            // pageSettingsControl
            // 
            this.pageSettingsControl.BackColor = System.Drawing.Color.Transparent;
            this.pageSettingsControl.LableAreaWidth = 150;
            resources.ApplyResources(this.pageSettingsControl, "pageSettingsControl");
            this.pageSettingsControl.Name = "pageSettingsControl";
            // 
            // AbsenteeismPrintSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtcPage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AbsenteeismPrintSettingsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.xtcPage)).EndInit();
            this.xtcPage.ResumeLayout(false);
            this.xtpPageSettings.ResumeLayout(false);
            this.xtpFonts.ResumeLayout(false);
            this.xtpFonts.PerformLayout();
            this.xtpColumns.ResumeLayout(false);
            this.xtpColumns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonsColumnWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatesColumnWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSumsColumnWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraTab.XtraTabControl xtcPage;
        private DevExpress.XtraTab.XtraTabPage xtpPageSettings;
        private DevExpress.XtraTab.XtraTabPage xtpFonts;
        private System.Windows.Forms.Label lblSumValues;
        private Jalbeno.Framework.Forms.Controls.FontInfoControl fiSumValues;
        private System.Windows.Forms.Label lblSumHeaders;
        private Jalbeno.Framework.Forms.Controls.FontInfoControl fiSums;
        private System.Windows.Forms.Label lblDuties;
        private Jalbeno.Framework.Forms.Controls.FontInfoControl fiDuties;
        private System.Windows.Forms.Label lblDatesHeader;
        private Jalbeno.Framework.Forms.Controls.FontInfoControl fiDates;
        private System.Windows.Forms.Label lblDepartments;
        private System.Windows.Forms.Label lblPersons;
        private Jalbeno.Framework.Forms.Controls.FontInfoControl fiDepartments;
        private Jalbeno.Framework.Forms.Controls.FontInfoControl fiPersons;
        private System.Windows.Forms.LabelWithDivider lblWDActivityTypeFonts;
        private System.Windows.Forms.LabelWithDivider lblWDBaseFont;
        private Jalbeno.Framework.Forms.Controls.FontInfoControl fiDefault;
        private DevExpress.XtraTab.XtraTabPage xtpColumns;
        private System.Windows.Forms.LabelWithDivider labelWithDivider1;
        private DevExpress.XtraEditors.TextEdit txtSumsColumnWidth;
        private DevExpress.XtraEditors.TextEdit txtDatesColumnWidth;
        private DevExpress.XtraEditors.TextEdit txtPersonsColumnWidth;
        private System.Windows.Forms.Label lblSumsColumnWidth;
        private System.Windows.Forms.Label lblDatesColumnWidth;
        private System.Windows.Forms.Label lblPersonsColumnWidth;
        private System.Windows.Forms.LabelWithDivider lblWDPageSettings;
        private Jalbeno.Framework.Forms.Controls.PageSettingsControl pageSettingsControl;
        private System.Windows.Forms.BindingSource bindingSource;
    }
}
