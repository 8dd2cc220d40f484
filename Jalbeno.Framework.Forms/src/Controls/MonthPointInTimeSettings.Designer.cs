namespace Jalbeno.Framework.Forms.Controls
{
    partial class MonthPointInTimeSettings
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonthPointInTimeSettings));
            this.nudDayCount = new System.Windows.Forms.NumericUpDown();
            this.lblDay = new System.Windows.Forms.Label();
            this.cboDirection = new DevExpress.XtraEditors.LookUpEdit();
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.lblMonth = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudDayCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
            this.SuspendLayout();
            // 
            // nudDayCount
            // 
            resources.ApplyResources(this.nudDayCount, "nudDayCount");
            this.nudDayCount.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.nudDayCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDayCount.Name = "nudDayCount";
            this.nudDayCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDayCount.ValueChanged += new System.EventHandler(this.nudDayCount_ValueChanged);
            // 
            // lblDay
            // 
            resources.ApplyResources(this.lblDay, "lblDay");
            this.lblDay.Name = "lblDay";
            // 
            // cboDirection
            // 
            resources.ApplyResources(this.cboDirection, "cboDirection");
            this.cboDirection.Name = "cboDirection";
            this.cboDirection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDirection.Properties.Buttons"))))});
            this.cboDirection.EditValueChanged += new System.EventHandler(this.cboDirection_EditValueChanged);
            // 
            // nudCount
            // 
            resources.ApplyResources(this.nudCount, "nudCount");
            this.nudCount.Name = "nudCount";
            this.nudCount.ValueChanged += new System.EventHandler(this.nudCount_ValueChanged);
            // 
            // lblMonth
            // 
            resources.ApplyResources(this.lblMonth, "lblMonth");
            this.lblMonth.Name = "lblMonth";
            // 
            // MonthPointInTimeSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.nudCount);
            this.Controls.Add(this.cboDirection);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.nudDayCount);
            this.Name = "MonthPointInTimeSettings";
            ((System.ComponentModel.ISupportInitialize)(this.nudDayCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown nudDayCount;
        private System.Windows.Forms.Label lblDay;
        private DevExpress.XtraEditors.LookUpEdit cboDirection;
        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.Label lblMonth;
    }
}
