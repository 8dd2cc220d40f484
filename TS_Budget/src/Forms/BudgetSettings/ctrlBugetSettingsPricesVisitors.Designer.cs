using System.Windows.Forms;

namespace Jalbeno.Budget.Forms.BudgetSettings
{
    partial class ctrlBugetSettingsPricesVisitors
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlBugetSettingsPricesVisitors));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbGuestplayIncome = new System.Windows.Forms.TextBox();
            this.tbCapacityOffsetPriceGroupe = new System.Windows.Forms.TextBox();
            this.tbAveragePriceForNoEntry = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbAverageOldSeasons = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbCapacityOffsetSubPerfomance = new System.Windows.Forms.TextBox();
            this.tbCapacityOffsetMatinee = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
            this.bsSettings = new System.Windows.Forms.BindingSource(this.components);
            this.labelWithDivider2 = new System.Windows.Forms.LabelWithDivider();
            this.labelWithDivider3 = new System.Windows.Forms.LabelWithDivider();
            this.dtpMatineeTill = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.bsSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbGuestplayIncome
            // 
            resources.ApplyResources(this.tbGuestplayIncome, "tbGuestplayIncome");
            this.tbGuestplayIncome.Name = "tbGuestplayIncome";
            // 
            // tbCapacityOffsetPriceGroupe
            // 
            resources.ApplyResources(this.tbCapacityOffsetPriceGroupe, "tbCapacityOffsetPriceGroupe");
            this.tbCapacityOffsetPriceGroupe.Name = "tbCapacityOffsetPriceGroupe";
            // 
            // tbAveragePriceForNoEntry
            // 
            resources.ApplyResources(this.tbAveragePriceForNoEntry, "tbAveragePriceForNoEntry");
            this.tbAveragePriceForNoEntry.Name = "tbAveragePriceForNoEntry";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbAverageOldSeasons
            // 
            resources.ApplyResources(this.tbAverageOldSeasons, "tbAverageOldSeasons");
            this.tbAverageOldSeasons.Name = "tbAverageOldSeasons";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbCapacityOffsetSubPerfomance
            // 
            resources.ApplyResources(this.tbCapacityOffsetSubPerfomance, "tbCapacityOffsetSubPerfomance");
            this.tbCapacityOffsetSubPerfomance.Name = "tbCapacityOffsetSubPerfomance";
            // 
            // tbCapacityOffsetMatinee
            // 
            resources.ApplyResources(this.tbCapacityOffsetMatinee, "tbCapacityOffsetMatinee");
            this.tbCapacityOffsetMatinee.Name = "tbCapacityOffsetMatinee";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // labelWithDivider2
            // 
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider3
            // 
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // dtpMatineeTill
            // 
            resources.ApplyResources(this.dtpMatineeTill, "dtpMatineeTill");
            this.dtpMatineeTill.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpMatineeTill.Name = "dtpMatineeTill";
            this.dtpMatineeTill.ShowUpDown = true;
            // 
            // ctrlBugetSettingsPricesVisitors
            // 
            this.Controls.Add(this.dtpMatineeTill);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this.tbGuestplayIncome);
            this.Controls.Add(this.tbAverageOldSeasons);
            this.Controls.Add(this.tbCapacityOffsetPriceGroupe);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.tbAveragePriceForNoEntry);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbCapacityOffsetSubPerfomance);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbCapacityOffsetMatinee);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Name = "ctrlBugetSettingsPricesVisitors";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.bsSettings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private Label label2;
        private TextBox tbGuestplayIncome;
        private TextBox tbCapacityOffsetPriceGroupe;
        private TextBox tbAveragePriceForNoEntry;
        private Label label3;
        private TextBox tbCapacityOffsetSubPerfomance;
        private TextBox tbCapacityOffsetMatinee;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox tbAverageOldSeasons;
        private Label label7;
        private System.Windows.Forms.LabelWithDivider labelWithDivider1;
        private BindingSource bsSettings;
        private System.Windows.Forms.LabelWithDivider labelWithDivider2;
        private System.Windows.Forms.LabelWithDivider labelWithDivider3;
        private DateTimePicker dtpMatineeTill;
    }
}
