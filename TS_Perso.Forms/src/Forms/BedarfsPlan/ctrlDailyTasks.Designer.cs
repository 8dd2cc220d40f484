namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    partial class ctrlDailyTasks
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlDailyTasks));
            this.lblTemplate = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblLength = new System.Windows.Forms.Label();
            this.lblPersonCount = new System.Windows.Forms.Label();
            this.lbABGroup = new System.Windows.Forms.Label();
            this.cboTemplate = new DevExpress.XtraEditors.LookUpEdit();
            this.teDuration = new Jalbeno.Framework.Forms.Controls.ctrlHourMinutePicker();
            this.txtPersonCount = new Jalbeno.Framework.Forms.Controls.DigitTextBox();
            this.cboABGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboABGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.cboABGroup);
            this.pnlRight.Controls.Add(this.cboTemplate);
            this.pnlRight.Controls.Add(this.txtDescription);
            this.pnlRight.Controls.Add(this.teDuration);
            this.pnlRight.Controls.Add(this.txtPersonCount);
            resources.ApplyResources(this.pnlRight, "pnlRight");
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblDescription);
            this.pnlLeft.Controls.Add(this.lblTemplate);
            this.pnlLeft.Controls.Add(this.lblLength);
            this.pnlLeft.Controls.Add(this.lblPersonCount);
            this.pnlLeft.Controls.Add(this.lbABGroup);
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            // 
            // lblTemplate
            // 
            resources.ApplyResources(this.lblTemplate, "lblTemplate");
            this.lblTemplate.Name = "lblTemplate";
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblLength
            // 
            resources.ApplyResources(this.lblLength, "lblLength");
            this.lblLength.Name = "lblLength";
            // 
            // lblPersonCount
            // 
            resources.ApplyResources(this.lblPersonCount, "lblPersonCount");
            this.lblPersonCount.Name = "lblPersonCount";
            // 
            // lbABGroup
            // 
            resources.ApplyResources(this.lbABGroup, "lbABGroup");
            this.lbABGroup.Name = "lbABGroup";
            // 
            // cboTemplate
            // 
            resources.ApplyResources(this.cboTemplate, "cboTemplate");
            this.cboTemplate.Name = "cboTemplate";
            this.cboTemplate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboTemplate.Properties.Buttons"))))});
            this.cboTemplate.Properties.LookAndFeel.SkinName = "Lilian";
            this.cboTemplate.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.cboTemplate.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cboTemplate.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.cboTemplate.Properties.NullText = string.Empty;
            this.cboTemplate.EditValueChanged += new System.EventHandler(this.cboTemplate_SelectedIndexChanged);
            // 
            // teDuration
            // 
            resources.ApplyResources(this.teDuration, "teDuration");
            this.teDuration.DateTimeValue = new System.DateTime(1, 1, 1, 2, 0, 0, 0);
            this.teDuration.HoursMaxValue = int.MaxValue;
            this.teDuration.MaximumSize = new System.Drawing.Size(500, 20);
            this.teDuration.MinimumSize = new System.Drawing.Size(50, 20);
            this.teDuration.Name = "teDuration";
            this.teDuration.TimeSpan = System.TimeSpan.Parse("02:00:00");
            this.teDuration.TotalHours = 2D;
            this.teDuration.TotalMinutes = 120;
            // 
            // txtPersonCount
            // 
            resources.ApplyResources(this.txtPersonCount, "txtPersonCount");
            this.txtPersonCount.DefaultText = "0";
            this.txtPersonCount.Name = "txtPersonCount";
            // 
            // cboABGroup
            // 
            resources.ApplyResources(this.cboABGroup, "cboABGroup");
            this.cboABGroup.Name = "cboABGroup";
            this.cboABGroup.Properties.ActionButtonIndex = 2;
            this.cboABGroup.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboABGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboABGroup.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboABGroup.Properties.Buttons1"))))});
            this.cboABGroup.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.cboABGroup.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.cboABGroup.Properties.NullText = string.Empty;
            this.cboABGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboABGroup_ButtonClick);
            // 
            // ctrlDailyTasks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctrlDailyTasks";
            this.Load += new System.EventHandler(this.ctrlDailyTasks_Load);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboABGroup.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.Label lblPersonCount;
        private System.Windows.Forms.Label lbABGroup;
        private DevExpress.XtraEditors.LookUpEdit cboTemplate;
        private Jalbeno.Framework.Forms.Controls.ctrlHourMinutePicker teDuration;
        private Jalbeno.Framework.Forms.Controls.DigitTextBox txtPersonCount;
        private DevExpress.XtraEditors.LookUpEdit cboABGroup;
    }
}
