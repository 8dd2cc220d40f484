namespace Jalbeno.Framework.Forms.Controls
{
    partial class PointInTimePicker
    {
        /// <summary> 
        /// Befreit alle verwendeten Ressourcen.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointInTimePicker));
            this.rbDays = new System.Windows.Forms.RadioButton();
            this.rbWeeks = new System.Windows.Forms.RadioButton();
            this.rbMonth = new System.Windows.Forms.RadioButton();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            resources.ApplyResources(this.pnlRight, "pnlRight");
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.rbMonth);
            this.pnlLeft.Controls.Add(this.rbWeeks);
            this.pnlLeft.Controls.Add(this.rbDays);
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            // 
            // rbDays
            // 
            resources.ApplyResources(this.rbDays, "rbDays");
            this.rbDays.Name = "rbDays";
            this.rbDays.TabStop = true;
            this.rbDays.UseVisualStyleBackColor = true;
            this.rbDays.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbWeeks
            // 
            resources.ApplyResources(this.rbWeeks, "rbWeeks");
            this.rbWeeks.Name = "rbWeeks";
            this.rbWeeks.TabStop = true;
            this.rbWeeks.UseVisualStyleBackColor = true;
            this.rbWeeks.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbMonth
            // 
            resources.ApplyResources(this.rbMonth, "rbMonth");
            this.rbMonth.Name = "rbMonth";
            this.rbMonth.TabStop = true;
            this.rbMonth.UseVisualStyleBackColor = true;
            this.rbMonth.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // PointInTimePicker
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PointInTimePicker";
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton rbMonth;
        private System.Windows.Forms.RadioButton rbWeeks;
        private System.Windows.Forms.RadioButton rbDays;
        private System.Collections.Generic.IDictionary<System.Windows.Forms.RadioButton, IPointInTimeSettings> m_settings;

    }
}
