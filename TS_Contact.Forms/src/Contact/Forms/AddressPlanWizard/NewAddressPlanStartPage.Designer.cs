using System.ComponentModel;
using System.Windows.Forms;

namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
    partial class NewAddressPlanStartPage
    {
        private IContainer components;
        private RadioButton rbBirthdayList;
        private Panel panel1;
        private RadioButton rbActorsProduction;
        private RadioButton rbPhoneList;
        private RadioButton rbActorsSeason;
        private RadioButton rbCopyExisting;
        private RadioButton rbAddresslist;
        private RadioButton rbNewPlan;
        private RadioButton rbContractList;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAddressPlanStartPage));
            this.rbBirthdayList = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbAddresslist = new System.Windows.Forms.RadioButton();
            this.rbActorsProduction = new System.Windows.Forms.RadioButton();
            this.rbPhoneList = new System.Windows.Forms.RadioButton();
            this.rbActorsSeason = new System.Windows.Forms.RadioButton();
            this.rbCopyExisting = new System.Windows.Forms.RadioButton();
            this.rbNewPlan = new System.Windows.Forms.RadioButton();
            this.rbContractList = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbBirthdayList
            // 
            resources.ApplyResources(this.rbBirthdayList, "rbBirthdayList");
            this.rbBirthdayList.Checked = true;
            this.rbBirthdayList.Name = "rbBirthdayList";
            this.rbBirthdayList.TabStop = true;
            this.rbBirthdayList.UseVisualStyleBackColor = true;
            this.rbBirthdayList.CheckedChanged += new System.EventHandler(this.UpdatePlan);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.rbContractList);
            this.panel1.Controls.Add(this.rbAddresslist);
            this.panel1.Controls.Add(this.rbActorsProduction);
            this.panel1.Controls.Add(this.rbPhoneList);
            this.panel1.Controls.Add(this.rbActorsSeason);
            this.panel1.Controls.Add(this.rbBirthdayList);
            this.panel1.Name = "panel1";
            // 
            // rbAddresslist
            // 
            resources.ApplyResources(this.rbAddresslist, "rbAddresslist");
            this.rbAddresslist.Name = "rbAddresslist";
            this.rbAddresslist.UseVisualStyleBackColor = true;
            this.rbAddresslist.CheckedChanged += new System.EventHandler(this.UpdatePlan);
            // 
            // rbActorsProduction
            // 
            resources.ApplyResources(this.rbActorsProduction, "rbActorsProduction");
            this.rbActorsProduction.Name = "rbActorsProduction";
            this.rbActorsProduction.UseVisualStyleBackColor = true;
            this.rbActorsProduction.CheckedChanged += new System.EventHandler(this.UpdatePlan);
            // 
            // rbPhoneList
            // 
            resources.ApplyResources(this.rbPhoneList, "rbPhoneList");
            this.rbPhoneList.Name = "rbPhoneList";
            this.rbPhoneList.UseVisualStyleBackColor = true;
            this.rbPhoneList.CheckedChanged += new System.EventHandler(this.UpdatePlan);
            // 
            // rbActorsSeason
            // 
            resources.ApplyResources(this.rbActorsSeason, "rbActorsSeason");
            this.rbActorsSeason.Name = "rbActorsSeason";
            this.rbActorsSeason.UseVisualStyleBackColor = true;
            this.rbActorsSeason.CheckedChanged += new System.EventHandler(this.UpdatePlan);
            // 
            // rbCopyExisting
            // 
            resources.ApplyResources(this.rbCopyExisting, "rbCopyExisting");
            this.rbCopyExisting.Name = "rbCopyExisting";
            this.rbCopyExisting.UseVisualStyleBackColor = true;
            this.rbCopyExisting.CheckedChanged += new System.EventHandler(this.UpdatePlan);
            // 
            // rbNewPlan
            // 
            resources.ApplyResources(this.rbNewPlan, "rbNewPlan");
            this.rbNewPlan.Checked = true;
            this.rbNewPlan.Name = "rbNewPlan";
            this.rbNewPlan.TabStop = true;
            this.rbNewPlan.UseVisualStyleBackColor = true;
            this.rbNewPlan.CheckedChanged += new System.EventHandler(this.rbNewPlan_CheckedChanged);
            // 
            // rbContractList
            // 
            resources.ApplyResources(this.rbContractList, "rbContractList");
            this.rbContractList.Name = "rbContractList";
            this.rbContractList.UseVisualStyleBackColor = true;
            // 
            // NewAddressPlanStartPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbNewPlan);
            this.Controls.Add(this.rbCopyExisting);
            this.Controls.Add(this.panel1);
            this.Name = "NewAddressPlanStartPage";
            this.Load += new System.EventHandler(this.NewAddressPlanStartPage_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
