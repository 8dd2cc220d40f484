/*
 * First page of the address plan wizard, with Previous disabled. The user chooses either a copy of
 * an existing plan or a new plan of one layout. UpdatePlan turns the layout choice into the
 * wizard's PlanLayout and the plan's FilterProductionteam. Reading NextPage recomputes these, sets
 * the birthday filter, and then either opens the copy page or seeds the plan's name and default
 * columns before the header settings page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Contact.Forms.Properties;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Forms.WinFormsWizard;
using Jalbeno.Framework;

namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
    public partial class NewAddressPlanStartPage : WinFormsWizardPageBase
    {
        private readonly NewAddressPlanTools m_tools;

        public NewAddressPlanStartPage()
            : base(null)
        {
            InitializeComponent();

            m_tools = new NewAddressPlanTools();
            PreviousEnabled = false;
        }

        private ts_DataAddressPlan Plan
        {
            get
            {
                if (AddressPlanWizard == null)
                    return null;

                return AddressPlanWizard.Plan;
            }
        }

        private NewAddressPlanWizard AddressPlanWizard
        {
            get { return Wizard as NewAddressPlanWizard; }
        }

        /// <summary>
        /// CheckedChanged fires for both the button losing the check and the one gaining it, and
        /// the last call leaves the final state.
        /// </summary>
        private void UpdatePlan(object sender, EventArgs e)
        {
            UpdatePlan();
        }

        private void UpdatePlan()
        {
            // Address list is the fallback. The panel's radio buttons share one container, so one
            // branch below decides. For example, rbActorsSeason gives Personlist with Seasoncast.
            var planLayout = NewAddressPlanLayout.Addresslist;
            if (rbBirthdayList.Checked || rbPhoneList.Checked || rbAddresslist.Checked)
            {
                Plan.FilterProductionteam = ts_DataAddressPlan.CastSelection.None;
                if (rbBirthdayList.Checked)
                {
                    planLayout = NewAddressPlanLayout.Birthdaylist;
                }
                if (rbPhoneList.Checked)
                {
                    planLayout = NewAddressPlanLayout.Phonelist;
                }
                if (rbAddresslist.Checked)
                {
                    planLayout = NewAddressPlanLayout.Addresslist;
                }
            }

            if (rbActorsProduction.Checked || rbActorsSeason.Checked)
            {
                planLayout = NewAddressPlanLayout.Personlist;
                if (rbActorsProduction.Checked)
                {
                    Plan.FilterProductionteam = ts_DataAddressPlan.CastSelection.Filmcast;
                }

                if (rbActorsSeason.Checked)
                {
                    Plan.FilterProductionteam = ts_DataAddressPlan.CastSelection.Seasoncast;
                }
            }

            if (rbContractList.Checked)
            {
                planLayout = NewAddressPlanLayout.ContractList;
                Plan.FilterProductionteam = ts_DataAddressPlan.CastSelection.Contract;
            }

            if (AddressPlanWizard != null)
                AddressPlanWizard.PlanLayout = planLayout;
        }

        private void rbNewPlan_CheckedChanged(object sender, EventArgs e)
        {
            // rbNewPlan and rbCopyExisting sit on the page, not in the panel, so they form their
            // own group; the layout choices are greyed out while copying.
            panel1.Enabled = rbNewPlan.Checked;
        }

        public override IWizardPage NextPage
        {
            get
            {
                // Recomputed so the plan matches the current radios even if no change event ran.
                // Each read also builds a new page.
                UpdatePlan();

                if (rbBirthdayList.Checked)
                {
                    Plan.FilterWithBirthday = true;
                    Plan.Settings.Sortings = new List<PersonFilter.SortBy>() { PersonFilter.SortBy.Birthday };
                }
                else
                {
                    // Sortings are set only for the birthday list; other layouts keep the plan's
                    // existing sortings.
                    Plan.FilterWithBirthday = false;
                }

                if (rbCopyExisting.Checked)
                {
                    // Copying returns before the name and columns are reset.
                    return new NewAddressPlanCopyPage(this);
                }

                Plan.PlanCols.Clear();
                Plan.Name = AddressPlanWizard.PlanLayout.ConvertToString();
                // Passes true here, while the columns page passes false when filling its source
                // list.
                Plan.PlanCols.AddRange(m_tools.GetColumns(AddressPlanWizard.PlanLayout, true, AddressPlanWizard.Plan.FilterProductionteam));
                return new NewAddressPlanHeaderSettingsPage(this);
            }
        }

        public override string PageCaption
        {
            get { return Resources.NewAddressPlanStartPage_PageCaption; }
        }

        public override string PageDescription
        {
            get { return Resources.NewAddressPlanStartPage_PageDescription; }
        }

        private void NewAddressPlanStartPage_Load(object sender, EventArgs e)
        {
            // Resets the sex and guest filters to Both each time the page loads.
            Plan.FilterSex = PersonFilter.Sex.Both;
            Plan.FilterGuest = ts_DataAddressPlan.ContractType.Both;
        }
    }
}
