namespace Jalbeno.Framework.Forms.Controls
{
    partial class TimePickerWithPrintOption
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtpTime = new DevExpress.XtraEditors.TimeEdit();
            this.chkPrint = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpTime
            // 
            this.dtpTime.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.dtpTime.EditValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpTime.Location = new System.Drawing.Point(0, 0);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpTime.Properties.Mask.EditMask = "t";
            this.dtpTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtpTime.Size = new System.Drawing.Size(50, 20);
            this.dtpTime.TabIndex = 0;
            // 
            // chkPrint
            // 
            this.chkPrint.AutoSize = true;
            this.chkPrint.Location = new System.Drawing.Point(54, 3);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(15, 14);
            this.chkPrint.TabIndex = 2;
            this.chkPrint.UseVisualStyleBackColor = true;
            // 
            // TimePickerWithPrintOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(this.chkPrint);
            this.Name = "TimePickerWithPrintOption";
            this.Size = new System.Drawing.Size(75, 22);
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TimeEdit dtpTime;
		private System.Windows.Forms.CheckBox chkPrint;
    }
}
