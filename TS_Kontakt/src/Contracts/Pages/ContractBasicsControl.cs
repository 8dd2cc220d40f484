/*
 * Binds one personnel contract and a detail record created from it to the editors for dates,
 * number, notes, payment, status, type and cost center, and keeps the lookup lists consistent with
 * the contract. Assigning Contract is the entry point: it clears the previous binding, snapshots
 * the start and end dates, sets which editors are enabled and fills the lookups. FinishEditing
 * must be called before the contract is saved. It commits pending edits and compares the dates
 * against the snapshot. For production contracts it can ask the user to confirm affected shift
 * entries, and restores the old dates if they refuse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    public partial class ContractBasicsControl : UserControl, IContractControl
    {
        private ts_DataPersContract m_contract;
        private DateTime? m_oldStart;
        private DateTime? m_oldEnd;
        private readonly IContractViewService m_contractViewService;
        private readonly IUserService m_userService;

        public ContractBasicsControl()
        {
            InitializeComponent();

            // In the designer the bindings and services are skipped, so both service fields stay
            // null there.
            if (DesignUtilities.InDesignMode) return;

            // Giving the binding sources a type rather than an instance lets the bindings below
            // resolve property names before any contract is added.
            bsContract.DataSource = typeof(ts_DataPersContract);
            bsContractDetails.DataSource = typeof (ts_DataPersContractDetail);

            cboPayBy.SetEnum<ts_DataPersContractDetail.eAuszahlen>();

            // Formatting is enabled on the date bindings so the pickers' nullable Value can map to
            // and from the contract's dates.
            dtpVon.DataBindings.Add("Value", bsContract, "Von", true);
            dtpBis.DataBindings.Add("Value", bsContract, "Bis", true);
            txtReason.DataBindings.Add("Text", bsContract, "ContractDescription");
            txtVertragsNr.DataBindings.Add("Text", bsContract, "ExVertragsNr");
            txtInternalNote.DataBindings.Add("Text", bsContractDetails, "Memo6");
            txtCotractNote.DataBindings.Add("Text", bsContractDetails, "Memo5");
            cboPayBy.DataBindings.Add("EditValue", bsContractDetails, "Auszahlung");
            // Status is pushed into the contract on every change rather than on validation.
            cboContractState.DataBindings.Add("EditValue", bsContract, "VertragsStatus", true,
                DataSourceUpdateMode.OnPropertyChanged);
            cboContractType.DataBindings.Add("EditValue", bsContract, "ContractType");
            cboCostCenter.DataBindings.Add("EditValue", bsContract, "CostCenter");
            m_contractViewService = Dependency.Resolve<IContractViewService>();
            m_userService = Dependency.Resolve<IUserService>();
        }

        public bool IsContractEditable { get; set; }

        public void FinishEditing()
        {
            // EndEdit writes pending editor values into the contract first; otherwise the date
            // comparison below could see stale values.
            bsContract.EndEdit();
            bsContractDetails.EndEdit();
            if (m_oldStart != Contract.Von || m_oldEnd != Contract.Bis)
            {
                CheckAndDeleteShiftEntries();
            }
        }

        private void CheckAndDeleteShiftEntries()
        {
            // Only production contracts are checked, and only for users whose data entry
            // permission is at least permWriteNormal.
            if (m_contract.ModulGruppe.Modul != ts_Module.Production)
            {
                return;
            }
            bool permissionOK = Contract.ContractPerso.Arbeitsbereich.DienstplanArten.PermissionDataEntry >= ePermission.permWriteNormal;
            if (!permissionOK)
            {
                return;
            }

            // An empty check list means nothing is shown and the new dates stand.
            var checks = m_contractViewService.GetShiftEntryChecksAfterContractEnd(Contract);
            if (checks.Count > 0)
            {
                var checksControl = new ctrlCheckObjects(checks)
                {
                    Caption = Resources.PersoInfoPage_CheckAndDeleteshiftEntries_Caption,
                    Description = string.Empty,
                    OKText = Resources.PersoInfoPage_CheckAndDeleteshiftEntries_CaptionOKText,
                    CancelText = Resources.PersoInfoPage_CheckAndDeleteshiftEntries_CancelText,
                    SetOKEnabledOnlyIfEveryChecked = true,
                };
                checksControl.OkTextChanged += mw_OkTextChanged;
                var mw = new frmTaskDialogLayout(checksControl);

                // Any result other than OK, including closing the dialog, puts back the dates
                // captured when the contract was assigned.
                if (mw.ShowDialog() != DialogResult.OK)
                {
                    Contract.Von = m_oldStart;
                    Contract.Bis = m_oldEnd;
                }
            }
        }

        private void mw_OkTextChanged(OkChangeEventArgs args)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ts_DataPersContract Contract
        {
            get { return m_contract; }
            set
            {
                // The old contract's handler is detached so a replaced contract no longer drives
                // this control's cost center list.
                if (m_contract != null)
                {
                    bsContract.Clear();
                    bsContractDetails.Clear();
                    m_contract.PropertyChanged -= ContractOnPropertyChanged;
                }
                m_contract = value;
                // With null, the editors keep their previous enabled state but have nothing bound.
                if (m_contract == null)
                {
                    return;
                }
                m_contract.PropertyChanged += ContractOnPropertyChanged;
                m_oldEnd = m_contract.Bis;
                m_oldStart = m_contract.Von;

                // IsContractEditable must be set before Contract, because it is read only here.
                SetEnabled(IsContractEditable);
                cboContractState.Enabled = m_userService.IsContractStatusEditable(m_contract);
                bsContract.Add(m_contract);
                // The detail record bound to the notes and payment editors comes from
                // CreateContractDetail, not from a stored field.
                bsContractDetails.Add(m_contract.CreateContractDetail());
                // When the contract has an effective cost center, an empty selection shows it as
                // the default prompt.
                if (m_contract.EffectiveCostCenter != null)
                {
                    cboCostCenter.Properties.NullValuePrompt = Core.Forms.Properties.Resources.ContractBasicsControl_DefaultCostCenter +" "+ m_contract.EffectiveCostCenter.Description;
                }
                SetData();
            }
        }

        private void ContractOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Cost centers depend on the module group, so a group change reloads the list and
            // clears the selection, which may no longer be valid.
            if (propertyChangedEventArgs.PropertyName == "ModulGruppe")
            {
                var items = GetAvailableCostCenters();
                cboCostCenter.Properties.DataSource = items;
                cboCostCenter.EditValue = null;
            }
        }

        private List<ts_DataCostCenter> GetAvailableCostCenters()
        {
            // Each owner group entry for the contract's module group contributes its cost center
            // to the list.
            var items =
                new ts_DataCostCenterOwnerGroup_C(ts_evt.aktConnection, m_contract.ModulGruppe).Select(
                    costCenterOwnerGroup => costCenterOwnerGroup.CostCenter).ToList();
            return items;
        }

        private void SetEnabled(bool enabled)
        {
            dtpVon.Enabled = enabled;
            dtpBis.Enabled = enabled;
            cboContractType.Enabled = enabled;
            cboPayBy.Enabled = enabled;
            txtVertragsNr.Enabled = enabled;
            txtCotractNote.Enabled = enabled;
            txtInternalNote.Enabled = enabled;
            txtReason.Enabled = enabled;
            cboCostCenter.Enabled = enabled;
        }

        private void SetData()
        {
            // Contract types are limited to the contract's module. When the contract already has a
            // type, they are further limited to types with the same VArt, so only related types
            // can be chosen.
            cboContractType.SetData("Name",
                ts_evt.BasicCache.GetData_C<ts_DataPersContractType_C>(ts_BasicData.tsCaCon_Verträge).Where(
                    n => n.Module == Contract.ModulGruppe.Modul && (Contract.ContractType == null || n.VArt == Contract.ContractType.VArt)).ToList());
            SetStatusDataSource();

            cboCostCenter.SetData("Description", GetAvailableCostCenters());
            cboCostCenter.Properties.Columns.Add(new LookUpColumnInfo("Number"));
        }

        private void SetStatusDataSource()
        {
            // Without a type there is no status list to load, and the status lookup keeps its
            // previous data.
            if (Contract == null || Contract.ContractType == null)
            {
                return;
            }
            var statesForSelection = m_userService.GetWriteableContractStatus(Contract.ContractType);
            // If the user cannot write the current status, it is appended to a copied list so the
            // bound value can still be displayed; the collection returned by the service is left
            // unchanged.
            if (!statesForSelection.Contains(Contract.VertragsStatus))
            {
                statesForSelection = statesForSelection.ToList();
                statesForSelection.Add(Contract.VertragsStatus);
            }
            cboContractState.SetData("Name", statesForSelection.ToArray());
        }

        /// <summary>
        /// The status choices depend on the contract type, so they are rebuilt whenever the type
        /// editor changes.
        /// </summary>
        private void cboContractType_EditValueChanged(object sender, EventArgs e)
        {
            SetStatusDataSource();
        }
    }
}
