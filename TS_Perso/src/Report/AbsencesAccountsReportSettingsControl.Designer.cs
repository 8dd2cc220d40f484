namespace Jalbeno.Perso.Report
{
    partial class AbsencesAccountsReportSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbsencesAccountsReportSettingsControl));
            clbAccounts = new System.Windows.Forms.CheckedListBox();
            toolTip = new System.Windows.Forms.ToolTip();
            chkUseBrokenCountAlgorithm = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            // 
            // clbAccounts
            // 
            this.clbAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbAccounts.CheckOnClick = true;
            this.clbAccounts.FormattingEnabled = true;
            this.clbAccounts.IntegralHeight = false;
            this.clbAccounts.Location = new System.Drawing.Point(0, 0);
            this.clbAccounts.Name = "clbAccounts";
            this.clbAccounts.Size = new System.Drawing.Size(422, 167);
            this.clbAccounts.TabIndex = 12;
            this.clbAccounts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbAccounts_ItemCheck);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 20000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            // 
            // chkUseBrokenCountAlgorithm
            // 
            this.chkUseBrokenCountAlgorithm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkUseBrokenCountAlgorithm.AutoSize = true;
            this.chkUseBrokenCountAlgorithm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkUseBrokenCountAlgorithm.Location = new System.Drawing.Point(3, 173);
            this.chkUseBrokenCountAlgorithm.Name = "chkUseBrokenCountAlgorithm";
            this.chkUseBrokenCountAlgorithm.Size = new System.Drawing.Size(233, 17);
            this.chkUseBrokenCountAlgorithm.TabIndex = 18;
            this.chkUseBrokenCountAlgorithm.Text = "Use the old (faulty) way of counting";
            this.toolTip.SetToolTip(this.chkUseBrokenCountAlgorithm, resources.GetString("chkUseBrokenCountAlgorithm.ToolTip"));
            this.chkUseBrokenCountAlgorithm.UseVisualStyleBackColor = true;
            // 
            // AbsencesAccountsReportSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUseBrokenCountAlgorithm);
            this.Controls.Add(this.clbAccounts);
            this.Name = "AbsencesAccountsReportSettingsControl";
            this.Size = new System.Drawing.Size(422, 193);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckedListBox clbAccounts;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox chkUseBrokenCountAlgorithm;
    }
}
