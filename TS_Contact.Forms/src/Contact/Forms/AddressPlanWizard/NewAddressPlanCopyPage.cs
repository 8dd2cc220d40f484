/*
 * Lets the user set the name and header of a plan copied from an existing one, editing the
 * wizard's shared plan through data binding. A combo box lists the plans in a
 * ts_DataActivityPlan_C built on ts_evt.aktConnection. The text boxes are bound to Header and
 * Name, and Next stays disabled while the name is empty. Next leads straight to the summary page.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Contact.Forms.Properties;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Forms.WinFormsWizard;
using Jalbeno.Framework;

namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
    public partial class NewAddressPlanCopyPage : WinFormsWizardPageBase
    {
        public NewAddressPlanCopyPage(IWizardPage previousPage)
            : base(previousPage)
        {
            InitializeComponent();

            var dtPlantemplate = new ts_DataActivityPlan_C(ts_evt.aktConnection);
            cboPlans.DataSource = dtPlantemplate;
            cboPlans.DisplayMember = "Name";
            cboPlans.ColumnNames = "Name";

            // Binding to the type first lets the bindings be created before the wizard's plan is
            // reachable; the Load handler then swaps in the real plan.
            bsData.DataSource = typeof(ts_DataAddressPlan);
            txtHeader.DataBindings.Add("Text", bsData, "Header");
            txtName.DataBindings.Add("Text", bsData, "Name");
        }

        private ts_DataAddressPlan Plan
        {
            get
            {
                var wizard = Wizard as NewAddressPlanWizard;
                if (wizard == null)
                    return null;

                return wizard.Plan;
            }
        }

        public override IWizardPage NextPage
        {
            get { return new NewAddressPlanSummaryPage(this); }
        }

        public override string PageCaption
        {
            get { return Resources.NewAddressPlanCopyPage_PageCaption; }
        }

        public override string PageDescription
        {
            get { return Resources.NewAddressPlanCopyPage_PageDescription; }
        }

        private void NewAddressPlanCopyPage_Load(object sender, EventArgs e)
        {
            bsData.DataSource = Plan;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            CheckNameHeader();
        }

        private void CheckNameHeader()
        {
            var nextEnabled = true;
            // Reads the box text, not Plan.Name, so the check sees what was typed before binding
            // writes it back. An empty name disables Next and flags the box, while any other text
            // clears every error on the provider.
            if (String.IsNullOrEmpty(txtName.Text))
            {
                nextEnabled = false;
                ep.SetError(txtName, Resources.NewAddressPlanHeaderSettingsPage_EnterNameError);
            }
            else
            { ep.Clear(); }

            NextEnabled = nextEnabled;
        }
    }
}
