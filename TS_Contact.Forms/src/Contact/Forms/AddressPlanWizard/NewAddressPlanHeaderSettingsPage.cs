/*
 * Edits the Name and Header of the wizard's shared plan through data binding and keeps Next
 * disabled while the name is empty. The start page has already filled the name from the chosen
 * layout, so Next is normally enabled on arrival. Next leads to the filter page.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Contact.Forms.Properties;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Forms.WinFormsWizard;
using Jalbeno.Framework;

namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
    public partial class NewAddressPlanHeaderSettingsPage : WinFormsWizardPageBase
    {
        public NewAddressPlanHeaderSettingsPage(IWizardPage previousPage)
            : base(previousPage)
        {
            InitializeComponent();

            // A typed placeholder that lets the bindings be built in the constructor; the Load
            // handler replaces it with the wizard's plan.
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
            get { return new NewAddressPlanFilterPage(this); }
        }

        public override string PageCaption
        {
            get { return Resources.NewAddressPlanHeaderSettingsPage_PageCaption; }
        }

        public override string PageDescription
        {
            get { return Resources.NewAddressPlanHeaderSettingsPage_PageDescription; }
        }

        private void NewAddressPlanCopyPage_Load(object sender, EventArgs e)
        {
            bsData.DataSource = Plan;

            // Checked once on load, so Next reflects a name the plan already carries and not only
            // later edits.
            CheckNameHeader();
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            CheckNameHeader();
        }

        private void CheckNameHeader()
        {
            var nextEnabled = true;
            // Only the name is required; the header may stay empty.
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
