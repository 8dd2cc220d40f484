/*
 * Lets the user choose the columns of the address plan held by the hosting NewAddressPlanWizard,
 * using a double list whose target side mirrors the plan's PlanCols. On load, the target side
 * shows the plan's current columns. The source side shows what m_tools returns for the wizard's
 * PlanLayout and cast filter. Every change to the target list rewrites PlanCols, and Next always
 * leads to the summary page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Contact.Forms.Properties;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.WinFormsWizard;
using Jalbeno.Framework;

namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
    internal partial class NewAddressPlanColumnsPage : WinFormsWizardPageBase
    {
        private readonly NewAddressPlanTools m_tools;

        public NewAddressPlanColumnsPage(IWizardPage previous)
            : base(previous)
        {
            InitializeComponent();

            m_tools = new NewAddressPlanTools();
            // Subscribed after InitializeComponent, because that call creates ctrlDoubleList1.
            ctrlDoubleList1.TargetListChanged += ctrlDoubleList1_TargetListChanged;
        }

        private void ctrlDoubleList1_TargetListChanged(object sender, EventArgs e)
        {
            // Clearing before AddRange makes PlanCols an exact copy of the target list, in its
            // order, instead of piling onto earlier selections.
            Plan.PlanCols.Clear();
            Plan.PlanCols.AddRange(ctrlDoubleList1.GetTargetItems<ts_DataAddressColumn>());
        }

        private ts_DataAddressPlan Plan
        {
            get
            {
                if (NewAddressPlanWizard == null)
                    return null;

                return NewAddressPlanWizard.Plan;
            }
        }

        private NewAddressPlanWizard NewAddressPlanWizard
        {
            get { return Wizard as NewAddressPlanWizard; }
        }

        public override IWizardPage NextPage
        {
            get { return new NewAddressPlanSummaryPage(this); }
        }

        public override string PageCaption
        {
            get { return Resources.NewAddressPlanColumnsPage_PageCaption; }
        }

        public override string PageDescription
        {
            get { return Resources.NewAddressPlanColumnsPage_PageDescription; }
        }

        private void ctrlDoubleList1_Load(object sender, EventArgs e)
        {
            // Expects the page to be hosted in a NewAddressPlanWizard, since Plan and the wizard
            // are dereferenced here without a null check.
            ctrlDoubleList1.SetTargetItems(Plan.PlanCols, c => c.ColumnCaption);
            ctrlDoubleList1.SetSourceItems(m_tools.GetColumns(NewAddressPlanWizard.PlanLayout, false, NewAddressPlanWizard.Plan.FilterProductionteam), c => c.ColumnCaption);
        }
    }
}
