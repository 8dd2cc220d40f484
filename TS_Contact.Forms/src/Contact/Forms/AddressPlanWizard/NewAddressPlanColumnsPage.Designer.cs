using System.ComponentModel;
namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
	partial class NewAddressPlanColumnsPage
	{
		private IContainer components;
        private Jalbeno.Framework.Forms.Controls.ctrlDoubleList ctrlDoubleList1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAddressPlanColumnsPage));
            this.ctrlDoubleList1 = new Jalbeno.Framework.Forms.Controls.ctrlDoubleList();
            this.SuspendLayout();
            // 
            // ctrlDoubleList1
            // 
            resources.ApplyResources(this.ctrlDoubleList1, "ctrlDoubleList1");
            this.ctrlDoubleList1.BackColor = System.Drawing.Color.Transparent;
            this.ctrlDoubleList1.HideSortButtions = false;
            this.ctrlDoubleList1.Name = "ctrlDoubleList1";
            this.ctrlDoubleList1.SourceHeader = "verfügbar:";
            this.ctrlDoubleList1.TargetHeader = "ausgewählt:";
            this.ctrlDoubleList1.Load += new System.EventHandler(this.ctrlDoubleList1_Load);
            // 
            // NewAddressPlanColumnsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlDoubleList1);
            this.Name = "NewAddressPlanColumnsPage";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
