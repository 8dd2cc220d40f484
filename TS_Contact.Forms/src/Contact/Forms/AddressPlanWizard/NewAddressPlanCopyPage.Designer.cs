using System.ComponentModel;
using System.Windows.Forms;
namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
	partial class NewAddressPlanCopyPage
	{
		private IContainer components;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboPlans;
        private System.Windows.Forms.Label lblCopyFrom;
        private System.Windows.Forms.TextBox txtHeader;
        private System.Windows.Forms.TextBox txtName;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAddressPlanCopyPage));
            this.cboPlans = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.lblCopyFrom = new System.Windows.Forms.Label();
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
            // cboPlans
            // 
            this.cboPlans.AllowNull = false;
            resources.ApplyResources(this.cboPlans, "cboPlans");
            this.cboPlans.AutoComplete = false;
            this.cboPlans.AutoDropdown = false;
            this.cboPlans.BackColorEven = System.Drawing.Color.White;
            this.cboPlans.BackColorOdd = System.Drawing.Color.White;
            this.cboPlans.ColumnWidthDefault = 75;
            this.cboPlans.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboPlans.ExtendLastColumn = false;
            this.cboPlans.FormattingEnabled = true;
            this.cboPlans.LinkedColumnIndex = 0;
            this.cboPlans.LinkedTextBox = null;
            this.cboPlans.Name = "cboPlans";
            this.cboPlans.NoAutoCompleteEvent = false;
            // 
            // lblCopyFrom
            // 
            resources.ApplyResources(this.lblCopyFrom, "lblCopyFrom");
            this.lblCopyFrom.Name = "lblCopyFrom";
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
            // NewAddressPlanCopyPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtHeader);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblCopyFrom);
            this.Controls.Add(this.cboPlans);
            this.Name = "NewAddressPlanCopyPage";
            this.Load += new System.EventHandler(this.NewAddressPlanCopyPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
