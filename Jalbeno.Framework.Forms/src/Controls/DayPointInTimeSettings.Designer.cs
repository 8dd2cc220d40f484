using Jalbeno.Framework.Forms.Properties;

namespace Jalbeno.Framework.Forms.Controls
{
    partial class DayPointInTimeSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DayPointInTimeSettings));
            this.nudCount = new System.Windows.Forms.NumericUpDown();
            this.lblDaysText = new System.Windows.Forms.Label();
            this.cboDirection = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDirection.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // nudCount
            // 
            resources.ApplyResources(this.nudCount, "nudCount");
            this.nudCount.Name = "nudCount";
            this.nudCount.ValueChanged += new System.EventHandler(this.nudCount_ValueChanged);
            // 
            // lblDaysText
            // 
            resources.ApplyResources(this.lblDaysText, "lblDaysText");
            this.lblDaysText.Name = "lblDaysText";
            // 
            // cboDirection
            // 
            resources.ApplyResources(this.cboDirection, "cboDirection");
            this.cboDirection.Name = "cboDirection";
            this.cboDirection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDirection.Properties.Buttons"))))});
            this.cboDirection.EditValueChanged += new System.EventHandler(this.cboDirection_EditValueChanged);
            // 
            // DayPointInTimeSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboDirection);
            this.Controls.Add(this.lblDaysText);
            this.Controls.Add(this.nudCount);
            this.Name = "DayPointInTimeSettings";
            ((System.ComponentModel.ISupportInitialize)(this.nudCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDirection.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown nudCount;
        private System.Windows.Forms.Label lblDaysText;
        private DevExpress.XtraEditors.LookUpEdit cboDirection;
    }
}
