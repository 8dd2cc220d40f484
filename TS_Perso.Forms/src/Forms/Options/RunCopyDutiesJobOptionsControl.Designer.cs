namespace Jalbeno.Perso.Forms.Options
{
    partial class RunCopyDutiesJobOptionsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunCopyDutiesJobOptionsControl));
            this.chkEnableCopyDutiesJob = new System.Windows.Forms.CheckBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lueSource = new DevExpress.XtraEditors.LookUpEdit();
            this.lueTarget = new DevExpress.XtraEditors.LookUpEdit();
            this.clbcDepartments = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.lblDepartments = new System.Windows.Forms.Label();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.lblMaxDaysCount = new System.Windows.Forms.Label();
            this.txtMaxEditCount = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lueSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTarget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbcDepartments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxEditCount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEnableCopyDutiesJob
            // 
            resources.ApplyResources(this.chkEnableCopyDutiesJob, "chkEnableCopyDutiesJob");
            this.chkEnableCopyDutiesJob.Name = "chkEnableCopyDutiesJob";
            this.chkEnableCopyDutiesJob.UseVisualStyleBackColor = true;
            // 
            // lblSource
            // 
            resources.ApplyResources(this.lblSource, "lblSource");
            this.lblSource.Name = "lblSource";
            // 
            // lblTarget
            // 
            resources.ApplyResources(this.lblTarget, "lblTarget");
            this.lblTarget.Name = "lblTarget";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lueSource
            // 
            resources.ApplyResources(this.lueSource, "lueSource");
            this.lueSource.Name = "lueSource";
            this.lueSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueSource.Properties.Buttons"))))});
            // 
            // lueTarget
            // 
            resources.ApplyResources(this.lueTarget, "lueTarget");
            this.lueTarget.Name = "lueTarget";
            this.lueTarget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueTarget.Properties.Buttons"))))});
            // 
            // clbcDepartments
            // 
            resources.ApplyResources(this.clbcDepartments, "clbcDepartments");
            this.clbcDepartments.Name = "clbcDepartments";
            // 
            // lblDepartments
            // 
            resources.ApplyResources(this.lblDepartments, "lblDepartments");
            this.lblDepartments.Name = "lblDepartments";
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // lblMaxDaysCount
            // 
            resources.ApplyResources(this.lblMaxDaysCount, "lblMaxDaysCount");
            this.lblMaxDaysCount.Name = "lblMaxDaysCount";
            // 
            // txtMaxEditCount
            // 
            resources.ApplyResources(this.txtMaxEditCount, "txtMaxEditCount");
            this.txtMaxEditCount.Name = "txtMaxEditCount";
            this.txtMaxEditCount.Properties.Mask.EditMask = resources.GetString("txtMaxEditCount.Properties.Mask.EditMask");
            this.txtMaxEditCount.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtMaxEditCount.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // RunCopyDutiesJobOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMaxEditCount);
            this.Controls.Add(this.lblMaxDaysCount);
            this.Controls.Add(this.lblDepartments);
            this.Controls.Add(this.clbcDepartments);
            this.Controls.Add(this.lueTarget);
            this.Controls.Add(this.lueSource);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.chkEnableCopyDutiesJob);
            this.Name = "RunCopyDutiesJobOptionsControl";
            this.Load += new System.EventHandler(this.CopyDutiesOptionsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lueSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTarget.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbcDepartments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxEditCount.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkEnableCopyDutiesJob;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.Label lblDescription;
        private DevExpress.XtraEditors.LookUpEdit lueSource;
        private DevExpress.XtraEditors.LookUpEdit lueTarget;
        private DevExpress.XtraEditors.CheckedListBoxControl clbcDepartments;
        private System.Windows.Forms.Label lblDepartments;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private DevExpress.XtraEditors.TextEdit txtMaxEditCount;
        private System.Windows.Forms.Label lblMaxDaysCount;
    }
}
