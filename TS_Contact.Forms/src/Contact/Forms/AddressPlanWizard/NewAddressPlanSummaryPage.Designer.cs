namespace Jalbeno.Contact.Forms.AddressPlanWizard {
    partial class NewAddressPlanSummaryPage {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAddressPlanSummaryPage));
			this.lblNameCaption = new System.Windows.Forms.Label();
			this.lblPersonsCompany = new System.Windows.Forms.Label();
			this.lblSex = new System.Windows.Forms.Label();
			this.lblContractType = new System.Windows.Forms.Label();
			this.lblActiveInactive = new System.Windows.Forms.Label();
			this.lblHeaderCaption = new System.Windows.Forms.Label();
			this.lblWithBirthday = new System.Windows.Forms.Label();
			this.lblColumnsHeader = new System.Windows.Forms.Label();
			this.lblColumns = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblNameCaption
			// 
			resources.ApplyResources(this.lblNameCaption, "lblNameCaption");
			this.lblNameCaption.Name = "lblNameCaption";
			// 
			// lblPersonsCompany
			// 
			resources.ApplyResources(this.lblPersonsCompany, "lblPersonsCompany");
			this.lblPersonsCompany.Name = "lblPersonsCompany";
			// 
			// lblSex
			// 
			resources.ApplyResources(this.lblSex, "lblSex");
			this.lblSex.Name = "lblSex";
			// 
			// lblContractType
			// 
			resources.ApplyResources(this.lblContractType, "lblContractType");
			this.lblContractType.Name = "lblContractType";
			// 
			// lblActiveInactive
			// 
			resources.ApplyResources(this.lblActiveInactive, "lblActiveInactive");
			this.lblActiveInactive.Name = "lblActiveInactive";
			// 
			// lblHeaderCaption
			// 
			resources.ApplyResources(this.lblHeaderCaption, "lblHeaderCaption");
			this.lblHeaderCaption.Name = "lblHeaderCaption";
			// 
			// lblWithBirthday
			// 
			resources.ApplyResources(this.lblWithBirthday, "lblWithBirthday");
			this.lblWithBirthday.Name = "lblWithBirthday";
			// 
			// lblColumnsHeader
			// 
			resources.ApplyResources(this.lblColumnsHeader, "lblColumnsHeader");
			this.lblColumnsHeader.Name = "lblColumnsHeader";
			// 
			// lblColumns
			// 
			resources.ApplyResources(this.lblColumns, "lblColumns");
			this.lblColumns.Name = "lblColumns";
			// 
			// NewAddressPlanSummaryPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblColumns);
			this.Controls.Add(this.lblColumnsHeader);
			this.Controls.Add(this.lblWithBirthday);
			this.Controls.Add(this.lblContractType);
			this.Controls.Add(this.lblSex);
			this.Controls.Add(this.lblActiveInactive);
			this.Controls.Add(this.lblPersonsCompany);
			this.Controls.Add(this.lblHeaderCaption);
			this.Controls.Add(this.lblNameCaption);
			this.Name = "NewAddressPlanSummaryPage";
			this.Load += new System.EventHandler(this.NewAddressPlanSummaryPage_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblNameCaption;
        private System.Windows.Forms.Label lblPersonsCompany;
        private System.Windows.Forms.Label lblSex;
        private System.Windows.Forms.Label lblContractType;
        private System.Windows.Forms.Label lblActiveInactive;
        private System.Windows.Forms.Label lblHeaderCaption;
        private System.Windows.Forms.Label lblWithBirthday;
        private System.Windows.Forms.Label lblColumnsHeader;
        private System.Windows.Forms.Label lblColumns;
    }
}
