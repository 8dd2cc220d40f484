namespace Jalbeno.Framework.Forms.Controls
{
    partial class TimePeriodPickerWithPrintOption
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
            this.chkPrintEnd = new System.Windows.Forms.CheckBox();
            this.dtpEnd = new DevExpress.XtraEditors.TimeEdit();
            this.chkKeepDuration = new DevExpress.XtraEditors.CheckEdit();
            this.dtpStart = new DevExpress.XtraEditors.TimeEdit();
            this.chkPrintStart = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStart.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkPrintEnd
            // 
            this.chkPrintEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkPrintEnd.AutoSize = true;
            this.chkPrintEnd.Location = new System.Drawing.Point(150, 3);
            this.chkPrintEnd.Name = "chkPrintEnd";
            this.chkPrintEnd.Size = new System.Drawing.Size(15, 14);
            this.chkPrintEnd.TabIndex = 3;
            this.chkPrintEnd.UseVisualStyleBackColor = true;
            // 
            // dtpEnd
            // 
            this.dtpEnd.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.dtpEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEnd.EditValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.Location = new System.Drawing.Point(94, 0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dtpEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpEnd.Properties.Mask.EditMask = "t";
            this.dtpEnd.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtpEnd.Size = new System.Drawing.Size(50, 18);
            this.dtpEnd.TabIndex = 1;
            // 
            // chkKeepDuration
            // 
            this.chkKeepDuration.AutoSizeInLayoutControl = true;
            this.chkKeepDuration.Location = new System.Drawing.Point(71, 0);
            this.chkKeepDuration.Name = "chkKeepDuration";
            this.chkKeepDuration.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.chkKeepDuration.Properties.Caption = "";
            this.chkKeepDuration.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.chkKeepDuration.Properties.PictureChecked = global::Jalbeno.Framework.Forms.Properties.Resources.consequential_;
            this.chkKeepDuration.Properties.PictureUnchecked = global::Jalbeno.Framework.Forms.Properties.Resources.noConsequential_;
            this.chkKeepDuration.Size = new System.Drawing.Size(24, 20);
            this.chkKeepDuration.TabIndex = 4;
            this.chkKeepDuration.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.chkKeepDuration.CheckedChanged += new System.EventHandler(this.chkKeepDuration_CheckedChanged);
            // 
            // dtpStart
            // 
            this.dtpStart.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.dtpStart.EditValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStart.Location = new System.Drawing.Point(0, 0);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dtpStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpStart.Properties.Mask.EditMask = "t";
            this.dtpStart.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtpStart.Size = new System.Drawing.Size(50, 18);
            this.dtpStart.TabIndex = 0;
            this.dtpStart.EditValueChanged += new System.EventHandler(this.dtpStart_EditValueChanged);
            // 
            // chkPrintStart
            // 
            this.chkPrintStart.AutoSize = true;
            this.chkPrintStart.Location = new System.Drawing.Point(54, 3);
            this.chkPrintStart.Name = "chkPrintStart";
            this.chkPrintStart.Size = new System.Drawing.Size(15, 14);
            this.chkPrintStart.TabIndex = 2;
            this.chkPrintStart.UseVisualStyleBackColor = true;
            // 
            // TimePeriodPickerWithPrintOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.chkPrintEnd);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.chkKeepDuration);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.chkPrintStart);
            this.Name = "TimePeriodPickerWithPrintOption";
            this.Size = new System.Drawing.Size(170, 20);
            ((System.ComponentModel.ISupportInitialize)(this.dtpEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepDuration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStart.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkPrintEnd;
        private DevExpress.XtraEditors.TimeEdit dtpEnd;
        private DevExpress.XtraEditors.CheckEdit chkKeepDuration;
		private DevExpress.XtraEditors.TimeEdit dtpStart;
		private System.Windows.Forms.CheckBox chkPrintStart;
    }
}
