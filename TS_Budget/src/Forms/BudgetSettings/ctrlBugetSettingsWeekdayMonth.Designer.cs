namespace Jalbeno.Budget.Forms.BudgetSettings
{
    partial class ctrlBugetSettingsWeekdayMonth
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbSunday;
        private System.Windows.Forms.TextBox tbSaturday;
        private System.Windows.Forms.TextBox tbFriday;
        private System.Windows.Forms.TextBox tbThursday;
        private System.Windows.Forms.TextBox tbWednesday;
        private System.Windows.Forms.TextBox tbTuesday;
        private System.Windows.Forms.TextBox tbMonday;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbDecember;
        private System.Windows.Forms.TextBox tbNovember;
        private System.Windows.Forms.TextBox tbOctober;
        private System.Windows.Forms.TextBox tbSeptember;
        private System.Windows.Forms.TextBox tbAugust;
        private System.Windows.Forms.TextBox tbJuly;
        private System.Windows.Forms.TextBox tbJune;
        private System.Windows.Forms.TextBox tbMay;
        private System.Windows.Forms.TextBox tbApril;
        private System.Windows.Forms.TextBox tbMarch;
        private System.Windows.Forms.TextBox tbFerbruary;
        private System.Windows.Forms.TextBox tbJanuary;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.LabelWithDivider labelWithDivider1;
        private System.Windows.Forms.LabelWithDivider labelWithDivider2;
        private System.Windows.Forms.LabelWithDivider labelWithDivider3;
        private System.Windows.Forms.BindingSource bsWeekdayMonth;

        /// <summary> 
        /// Die erforderliche Designermethode - Inhalt dieser Methode mit dem 
        /// Code-Editor nicht ändern.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlBugetSettingsWeekdayMonth));
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbSunday = new System.Windows.Forms.TextBox();
            this.tbSaturday = new System.Windows.Forms.TextBox();
            this.tbFriday = new System.Windows.Forms.TextBox();
            this.tbThursday = new System.Windows.Forms.TextBox();
            this.tbWednesday = new System.Windows.Forms.TextBox();
            this.tbTuesday = new System.Windows.Forms.TextBox();
            this.tbMonday = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbDecember = new System.Windows.Forms.TextBox();
            this.tbNovember = new System.Windows.Forms.TextBox();
            this.tbOctober = new System.Windows.Forms.TextBox();
            this.tbSeptember = new System.Windows.Forms.TextBox();
            this.tbAugust = new System.Windows.Forms.TextBox();
            this.tbJuly = new System.Windows.Forms.TextBox();
            this.tbJune = new System.Windows.Forms.TextBox();
            this.tbMay = new System.Windows.Forms.TextBox();
            this.tbApril = new System.Windows.Forms.TextBox();
            this.tbMarch = new System.Windows.Forms.TextBox();
            this.tbFerbruary = new System.Windows.Forms.TextBox();
            this.tbJanuary = new System.Windows.Forms.TextBox();
            this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
            this.labelWithDivider2 = new System.Windows.Forms.LabelWithDivider();
            this.labelWithDivider3 = new System.Windows.Forms.LabelWithDivider();
            this.bsWeekdayMonth = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsWeekdayMonth)).BeginInit();
            this.SuspendLayout();
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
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
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbSunday
            // 
            resources.ApplyResources(this.tbSunday, "tbSunday");
            this.tbSunday.Name = "tbSunday";
            // 
            // tbSaturday
            // 
            resources.ApplyResources(this.tbSaturday, "tbSaturday");
            this.tbSaturday.Name = "tbSaturday";
            // 
            // tbFriday
            // 
            resources.ApplyResources(this.tbFriday, "tbFriday");
            this.tbFriday.Name = "tbFriday";
            // 
            // tbThursday
            // 
            resources.ApplyResources(this.tbThursday, "tbThursday");
            this.tbThursday.Name = "tbThursday";
            // 
            // tbWednesday
            // 
            resources.ApplyResources(this.tbWednesday, "tbWednesday");
            this.tbWednesday.Name = "tbWednesday";
            // 
            // tbTuesday
            // 
            resources.ApplyResources(this.tbTuesday, "tbTuesday");
            this.tbTuesday.Name = "tbTuesday";
            // 
            // tbMonday
            // 
            resources.ApplyResources(this.tbMonday, "tbMonday");
            this.tbMonday.Name = "tbMonday";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tbDecember
            // 
            resources.ApplyResources(this.tbDecember, "tbDecember");
            this.tbDecember.Name = "tbDecember";
            // 
            // tbNovember
            // 
            resources.ApplyResources(this.tbNovember, "tbNovember");
            this.tbNovember.Name = "tbNovember";
            // 
            // tbOctober
            // 
            resources.ApplyResources(this.tbOctober, "tbOctober");
            this.tbOctober.Name = "tbOctober";
            // 
            // tbSeptember
            // 
            resources.ApplyResources(this.tbSeptember, "tbSeptember");
            this.tbSeptember.Name = "tbSeptember";
            // 
            // tbAugust
            // 
            resources.ApplyResources(this.tbAugust, "tbAugust");
            this.tbAugust.Name = "tbAugust";
            // 
            // tbJuly
            // 
            resources.ApplyResources(this.tbJuly, "tbJuly");
            this.tbJuly.Name = "tbJuly";
            // 
            // tbJune
            // 
            resources.ApplyResources(this.tbJune, "tbJune");
            this.tbJune.Name = "tbJune";
            // 
            // tbMay
            // 
            resources.ApplyResources(this.tbMay, "tbMay");
            this.tbMay.Name = "tbMay";
            // 
            // tbApril
            // 
            resources.ApplyResources(this.tbApril, "tbApril");
            this.tbApril.Name = "tbApril";
            // 
            // tbMarch
            // 
            resources.ApplyResources(this.tbMarch, "tbMarch");
            this.tbMarch.Name = "tbMarch";
            // 
            // tbFerbruary
            // 
            resources.ApplyResources(this.tbFerbruary, "tbFerbruary");
            this.tbFerbruary.Name = "tbFerbruary";
            // 
            // tbJanuary
            // 
            resources.ApplyResources(this.tbJanuary, "tbJanuary");
            this.tbJanuary.Name = "tbJanuary";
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
            // ctrlBugetSettingsWeekdayMonth
            // 
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbMonday);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tbTuesday);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tbWednesday);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.tbDecember);
            this.Controls.Add(this.tbSunday);
            this.Controls.Add(this.tbNovember);
            this.Controls.Add(this.tbThursday);
            this.Controls.Add(this.tbOctober);
            this.Controls.Add(this.tbSaturday);
            this.Controls.Add(this.tbSeptember);
            this.Controls.Add(this.tbFriday);
            this.Controls.Add(this.tbAugust);
            this.Controls.Add(this.tbJanuary);
            this.Controls.Add(this.tbJuly);
            this.Controls.Add(this.tbFerbruary);
            this.Controls.Add(this.tbJune);
            this.Controls.Add(this.tbMarch);
            this.Controls.Add(this.tbMay);
            this.Controls.Add(this.tbApril);
            this.Name = "ctrlBugetSettingsWeekdayMonth";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.bsWeekdayMonth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
