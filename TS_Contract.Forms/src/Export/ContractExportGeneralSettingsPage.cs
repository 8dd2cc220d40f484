/*
 * Edits one ContractExportDefinition through data binding. Setting ProfileData places that
 * definition in bsProfile, which feeds the export path, the multi-select contract status list, the
 * period dates, the after-export checkbox and the new-status lookup. Before a save, the host calls
 * OnBeforeSaving, which commits pending edits and cancels the save when no status is chosen or the
 * period start lies after its end. In design mode binding is skipped, so the controls stay unbound
 * there.
 */
#region

using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Contract.Export;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Forms;
using Jalbeno.Contract.Forms.Properties;
using Jalbeno.Core.Export;
using Jalbeno.Framework.Forms.Extensions;

#endregion

namespace Jalbeno.Contract.Forms.Export
{
    public partial class ContractExportGeneralSettingsPage : UserControl, IContractExportProfileSettingsPage
    {
        private readonly IMessageService m_messageService;
        private ContractExportDefinition m_profile;
        private ContractExportDefinitionData m_profileData;

        public ContractExportGeneralSettingsPage(IMessageService messageService)
        {
            m_messageService = messageService;

            InitializeComponent();

            // Stops here under the designer so the status collections are not built from
            // ts_evt.aktConnection while the control is only being laid out.
            if (DesignUtilities.InDesignMode) return;

            InitializeBinding();
        }

        private void InitializeBinding()
        {
            // A type as data source gives the bindings below property metadata before any
            // definition exists; ProfileData adds the real instance later.
            bsProfile.DataSource = typeof(ContractExportDefinition);

            txtPath.DataBindings.Add("Text", bsProfile, "ExportPath");

            // The checked items' VertragsStatusNr values become EditValue, which is bound to
            // StatusId; OnBeforeSaving rejects an empty StatusId.
            cboContractStatus.Properties.DataSource = new ts_DataPersContractStatus_C(ts_evt.aktConnection, true);
            cboContractStatus.Properties.DisplayMember = "Name";
            cboContractStatus.Properties.ValueMember = "VertragsStatusNr";
            cboContractStatus.Properties.NullValuePrompt = Jalbeno.Contract.Forms.Properties.Resources.ContractExportGeneralSettingsPage_ContractStatusNullValuePrompt;
            cboContractStatus.Properties.AllowMultiSelect = true;
            cboContractStatus.Properties.SelectAllItemCaption =
                Jalbeno.Contract.Forms.Properties.Resources.ContractExportGeneralSettingsPage_ContractStatusSelectAllCaption;
            // Shows the prompt for an empty value as well as for null, so clearing every check
            // still displays the hint.
            cboContractStatus.Properties.NullValuePromptShowForEmptyValue = true;

            cboContractStatus.DataBindings.Add("EditValue", bsProfile, "StatusId");

            // A null DataSourceNullValue makes a cleared picker write null into the definition;
            // OnBeforeSaving compares the dates only when both are set.
            this.ndpStart.Bind(ndp => ndp.Value, bsProfile, (ContractExportDefinition d) => d.PeriodStart).DataSourceNullValue = null;
            this.ndpEnd.Bind(ndp => ndp.Value, bsProfile, (ContractExportDefinition d) => d.PeriodEnd).DataSourceNullValue = null;
            
            cboNewStatus.Properties.DataSource = new ts_DataPersContractStatus_C(ts_evt.aktConnection, true);
            cboNewStatus.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cboNewStatus.Properties.DisplayMember = "Name";
            cboNewStatus.Properties.ValueMember = "VertragsStatusNr";
            cboNewStatus.Properties.ShowHeader = false;

            cboNewStatus.DataBindings.Add("EditValue", bsProfile, "NewStatusId");

            this.lblAfterExportstatus.Bind(c => c.Checked, bsProfile, (ContractExportDefinition d) => d.ChangeStatusAfterExport);
            // Enabled follows the checkbox, so a new status can be picked only while
            // ChangeStatusAfterExport is checked.
            this.cboNewStatus.Bind(l => l.Enabled, this.lblAfterExportstatus, (CheckBox c) => c.Checked);
        }

        #region IContractExportProfileSettingsPage Members

        public string Caption
        {
            get { return Jalbeno.Core.Forms.Properties.Resources.ContractExportGeneralSettingsControl_Caption; }
        }

        public object PageControl
        {
            get { return this; }
        }

        /// <summary>
        /// Commits values still held in the editors to the definition; closing is never cancelled
        /// here.
        /// </summary>
        public void OnBeforeClosing(CancelEventArgs args)
        {
            bsProfile.EndEdit();
        }

        /// <summary>
        /// Expects ProfileData to have supplied a definition. The status check returns early, so
        /// one error is shown per attempt; a start of day 10 with an end of day 5 in the same month
        /// fails the second check.
        /// </summary>
        public void OnBeforeSaving(CancelEventArgs args)
        {
            bsProfile.EndEdit();

            if (string.IsNullOrEmpty(m_profile.StatusId))
            {
                m_messageService.ShowError(Resources.ContractExportGeneralSettingsPage_NoContractStatusSelected);
                cboContractStatus.Focus();
                args.Cancel = true;
                return;
            }

            if ((m_profile.PeriodStart != null) && (m_profile.PeriodEnd != null) &&
                 m_profile.PeriodStart.Value > m_profile.PeriodEnd.Value)
            {
                m_messageService.ShowError(Resources.ContractExportGeneralSettingsPage_StartDateIsGreaterThanEndDate);
                ndpStart.Focus();
                args.Cancel = true;
            }
        }

        public void RequestRefresh()
        {
        }

        #endregion

        #region IExportProfileSettingsPage Members

        /// <summary>
        /// Assigning the same object does nothing. Otherwise the previous definition leaves
        /// bsProfile, and a new data object without an ExportDefinition leaves the page unbound
        /// with m_profile null.
        /// </summary>
        public ContractExportDefinitionData ProfileData
        {
            get { return m_profileData; }
            set
            {
                if (m_profileData == value) return;

                if (m_profileData != null)
                {
                    bsProfile.Clear();
                    m_profile = null;
                }

                m_profileData = value;

                if (m_profileData != null && m_profileData.ExportDefinition != null)
                {
                    m_profile = m_profileData.ExportDefinition;
                    bsProfile.Add(m_profile);
                }
            }
        }
        #endregion
    }
}
