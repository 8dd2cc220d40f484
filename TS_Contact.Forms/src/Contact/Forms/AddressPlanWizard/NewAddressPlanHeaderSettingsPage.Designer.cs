using System.ComponentModel;
using System.Windows.Forms;
namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
	partial class NewAddressPlanHeaderSettingsPage
	{
		private IContainer components;
        private TextBox txtHeader;
        private TextBox txtName;
        private Label lblHeader;
        private Label lblName;
        private BindingSource bsData;
        private ErrorProvider ep;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region "Vom Komponenten-Designer generierter Code"

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAddressPlanHeaderSettingsPage));
            this.txtHeader = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.bsData = new System.Windows.Forms.BindingSource(this.components);
            this.ep = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // txtHeader
            // 
            resources.ApplyResources(this.txtHeader, "txtHeader");
            this.txtHeader.Name = "txtHeader";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // NewAddressPlanHeaderSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtHeader);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblName);
            this.Name = "NewAddressPlanHeaderSettingsPage";
            this.Load += new System.EventHandler(this.NewAddressPlanCopyPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
