namespace Jalbeno.Kontakt.Forms.Controls
{
    using System.Windows.Forms;

    partial class ctrlPersonConfidentialData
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
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Benötigte Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlPersonConfidentialData));
            this.txtInternalNote = new System.Windows.Forms.TextBox();
            this.txtDefaultRehersalFee = new System.Windows.Forms.TextBox();
            this.txtDefaultTravelCosts = new System.Windows.Forms.TextBox();
            this.txtDefaultPerformanceFee = new System.Windows.Forms.TextBox();
            this.lblDefaultPerformanceFee = new System.Windows.Forms.Label();
            this.lblDefaultRehersalFee = new System.Windows.Forms.Label();
            this.lblDefaultTravelCosts = new System.Windows.Forms.Label();
            this.bsData = new System.Windows.Forms.BindingSource(this.components);
            this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
            this.lblInternalNote = new System.Windows.Forms.LabelWithDivider();
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).BeginInit();
            this.SuspendLayout();
            // 
            // txtInternalNote
            // 
            resources.ApplyResources(this.txtInternalNote, "txtInternalNote");
            this.txtInternalNote.Name = "txtInternalNote";
            // 
            // txtDefaultRehersalFee
            // 
            resources.ApplyResources(this.txtDefaultRehersalFee, "txtDefaultRehersalFee");
            this.txtDefaultRehersalFee.Name = "txtDefaultRehersalFee";
            // 
            // txtDefaultTravelCosts
            // 
            resources.ApplyResources(this.txtDefaultTravelCosts, "txtDefaultTravelCosts");
            this.txtDefaultTravelCosts.Name = "txtDefaultTravelCosts";
            // 
            // txtDefaultPerformanceFee
            // 
            resources.ApplyResources(this.txtDefaultPerformanceFee, "txtDefaultPerformanceFee");
            this.txtDefaultPerformanceFee.Name = "txtDefaultPerformanceFee";
            // 
            // lblDefaultPerformanceFee
            // 
            resources.ApplyResources(this.lblDefaultPerformanceFee, "lblDefaultPerformanceFee");
            this.lblDefaultPerformanceFee.Name = "lblDefaultPerformanceFee";
            // 
            // lblDefaultRehersalFee
            // 
            resources.ApplyResources(this.lblDefaultRehersalFee, "lblDefaultRehersalFee");
            this.lblDefaultRehersalFee.Name = "lblDefaultRehersalFee";
            // 
            // lblDefaultTravelCosts
            // 
            resources.ApplyResources(this.lblDefaultTravelCosts, "lblDefaultTravelCosts");
            this.lblDefaultTravelCosts.Name = "lblDefaultTravelCosts";
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // lblInternalNote
            // 
            resources.ApplyResources(this.lblInternalNote, "lblInternalNote");
            this.lblInternalNote.Name = "lblInternalNote";
            // 
            // ctrlPersonConfidentialData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInternalNote);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.lblDefaultTravelCosts);
            this.Controls.Add(this.lblDefaultRehersalFee);
            this.Controls.Add(this.lblDefaultPerformanceFee);
            this.Controls.Add(this.txtDefaultPerformanceFee);
            this.Controls.Add(this.txtDefaultTravelCosts);
            this.Controls.Add(this.txtDefaultRehersalFee);
            this.Controls.Add(this.txtInternalNote);
            this.Name = "ctrlPersonConfidentialData";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ctrlResources_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtInternalNote;
        private System.Windows.Forms.TextBox txtDefaultRehersalFee;
        private System.Windows.Forms.TextBox txtDefaultTravelCosts;
        private System.Windows.Forms.TextBox txtDefaultPerformanceFee;
        private System.Windows.Forms.Label lblDefaultPerformanceFee;
        private System.Windows.Forms.Label lblDefaultRehersalFee;
        private System.Windows.Forms.Label lblDefaultTravelCosts;
        private System.Windows.Forms.BindingSource bsData;
        private LabelWithDivider labelWithDivider1;
        private LabelWithDivider lblInternalNote;
    }
}
