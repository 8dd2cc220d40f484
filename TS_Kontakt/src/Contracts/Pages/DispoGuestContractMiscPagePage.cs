/*
 * Contract details page that hosts the ensemble and stage yearbook sub-controls, a budget
 * relevance checkbox, a budget item lookup and a contract field control. Before a contract change
 * it clears the binding, and on the first call only it configures the budget item lookup. After
 * the change it binds the new contract and hands it to the field control. Before saving it commits
 * pending edits and saves the field control.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Contract.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Kontakt.Contracts.Pages;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Kontakt.Vertraege.Pages;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    internal partial class DispoGuestContractMiscPagePage : ContractDetailsPage
    {
        private bool m_isInitialized;
        public DispoGuestContractMiscPagePage()
        {
            InitializeComponent();

            bsContract.DataSource = typeof(ts_DataPersContract);

            // Registering the sub-controls in ContractControls hands them to the base page.
            ContractControls.Add(ensembleContractControl1);
            ContractControls.Add(buehnenJahrbuchContractControl1);
            const DataSourceUpdateMode dataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            // The checkbox writes to the contract on each click, not on validation.
            chkBudgetRelevant.DataBindings.Add("Checked", bsContract, "IsBudgetRelevant", false, dataSourceUpdateMode);
            // The checkbox is enabled or disabled through the page's own IsContractEditable
            // property.
            chkBudgetRelevant.DataBindings.Add("Enabled", this, "IsContractEditable");
            cboBudgetItem.DataBindings.Add("EditValue", bsContract, "BudgetItem");
            // The field control's label-to-editor gap matches the budget item row, so both rows
            // line up.
            contractFieldControl.TextToControlDistance = cboBudgetItem.Location.X - lblBudgetItem.Location.X;
        }

        public override string Caption
        {
            get { return Resources.ProductionPage_Caption; }
        }

        public override UserControl PageControl
        {
            get { return this; }
        }

        protected override void OnBeforeSaving()
        {
            bsContract.EndEdit();
            contractFieldControl.Save();
        }

        protected override void OnBeforeContractChanging()
        {
            ResetData();
            // Clearing happens on every change, but the lookup columns and data source are set up
            // only once, so the columns are not added again on later changes.
            if (m_isInitialized)
            {
                return;
            }
            cboBudgetItem.Properties.Columns.Add(new LookUpColumnInfo("Description", 200));
            cboBudgetItem.Properties.Columns.Add(new LookUpColumnInfo("Number", 100));
            cboBudgetItem.Properties.DisplayMember = "Description";
            cboBudgetItem.Properties.ShowHeader = false;
            cboBudgetItem.Properties.NullText = string.Empty;
            cboBudgetItem.Properties.NullValuePrompt = string.Empty;
            EditorButtonTools.MakeNullableEditor(cboBudgetItem);
            // Budget items are read from the basic cache only on this first call.
            cboBudgetItem.Properties.DataSource =
                ts_evt.BasicCache.GetData_C<ts_DataBudgetItem_C>(ts_BasicData.tsCaBud_Budgetposten);
            m_isInitialized = true;
        }

        protected override void OnContractChanged()
        {
            SetData();
        }

        private void ResetData()
        {
            bsContract.Clear();
        }

        private void SetData()
        {
            // ResetData ran before the change, so the binding source holds only the current
            // contract.
            bsContract.Add(Contract);
            contractFieldControl.SetContract(Contract, IsContractEditable);
        }
    }
}
