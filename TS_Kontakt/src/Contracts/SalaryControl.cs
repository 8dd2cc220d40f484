/*
 * Lists the contract's fees that fall into the kinds in FeeEntryTypes, in a read-only grid whose
 * columns are rebuilt from those kinds. Each column keeps in its Tag a function that turns a fee
 * into its cell value, and each row keeps its fee in its Tag, so filling rows and finding the
 * selected fee need no other lookup. Setting FeeEntryTypes or Contract rebuilds the columns and
 * reloads the rows. After a dialog closes with OK, the contract's fees are refreshed, the rows
 * reloaded and ListChanged raised. The buttons follow IsContractEditable, the contract and the
 * current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Contracts.Pages;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Kontakt.Vertraege;

namespace Jalbeno.Kontakt.Contracts
{
    /// <summary>
    /// The fees of a contract of the kinds in FeeEntryTypes, as a list with the columns of those kinds.
    /// Add and edit open the dialog the page hands over in AddingNew and Editing (frmEnsembleFee when
    /// it hands over none); a dialog ending with OK has saved the fee, and the list raises ListChanged.
    /// </summary>
    public class SalaryControl : UserControl, IContractControl
    {
        private readonly ToolStrip m_toolStrip;
        private readonly ToolStripButton m_btnAdd;
        private readonly ToolStripButton m_btnEdit;
        private readonly DataGridView m_grid;
        private ts_DataPersContract m_contract;
        private ts_DataPersContractRolle.FeeEntryType m_feeEntryTypes;
        private bool m_isContractEditable;
        /// <summary>
        /// Empty until both a contract and some fee kinds are set; each load replaces the list
        /// rather than changing it.
        /// </summary>
        private List<ts_DataPersContractRolle> m_fees = new List<ts_DataPersContractRolle>();

        public SalaryControl()
        {
            m_btnAdd = new ToolStripButton("+") { Image = ImageResources.Add, Name = "btnAdd" };
            m_btnAdd.Click += (sender, e) => AddFee();
            m_btnEdit = new ToolStripButton(Resources.SalaryControl_EditFeeRoleCaption) { Image = ImageResources.Edit, Name = "btnEdit" };
            m_btnEdit.Click += (sender, e) => EditFee();
            // Added through Items: Mono's ToolStrip(items) leaves the strip not their owner, so it paints none of them.
            m_toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            m_toolStrip.Items.AddRange(new ToolStripItem[] { m_btnAdd, m_btnEdit });

            m_grid = new DataGridView
                     {
                         Dock = DockStyle.Fill,
                         ReadOnly = true,
                         AllowUserToAddRows = false,
                         AllowUserToDeleteRows = false,
                         AllowUserToResizeRows = false,
                         AutoGenerateColumns = false,
                         MultiSelect = false,
                         RowHeadersVisible = false,
                         SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                         BackgroundColor = System.Drawing.SystemColors.Window
                     };
            // A double-click on the header gives row index -1 and is ignored.
            m_grid.CellDoubleClick += (sender, e) =>
                                      {
                                          if (e.RowIndex >= 0)
                                              EditFee();
                                      };
            // The edit button depends on the current row, so it is updated whenever the selection
            // moves.
            m_grid.SelectionChanged += (sender, e) => UpdateButtons();

            // Added before the strip so that, docked last, the grid fills the space below it.
            Controls.Add(m_grid);
            Controls.Add(m_toolStrip);
            Size = new System.Drawing.Size(400, 150);
            // With FeeEntryTypes None and no contract, only the From and To columns are built
            // here.
            BuildColumns();
            UpdateButtons();
        }

        /// <summary>Raised for a new fee: the handler sets the dialog that adds it.</summary>
        public event EventHandler<DetailContractRoleFormEventArgs> AddingNew;

        /// <summary>Raised for a fee to edit: the handler sets the dialog that edits it.</summary>
        public event EventHandler<DetailContractRoleFormEventArgs> Editing;

        /// <summary>Raised after a fee was added or changed.</summary>
        public event EventHandler ListChanged;

        /// <summary>The kinds of fees listed (and the columns shown).</summary>
        [DefaultValue(ts_DataPersContractRolle.FeeEntryType.None)]
        public ts_DataPersContractRolle.FeeEntryType FeeEntryTypes
        {
            get { return m_feeEntryTypes; }
            set
            {
                m_feeEntryTypes = value;
                // The rows are filled through the column functions, so the columns must be rebuilt
                // before the rows are loaded.
                BuildColumns();
                LoadFees();
            }
        }

        [DefaultValue(false)]
        public bool IsContractEditable
        {
            get { return m_isContractEditable; }
            set
            {
                m_isContractEditable = value;
                UpdateButtons();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ts_DataPersContract Contract
        {
            get { return m_contract; }
            set
            {
                m_contract = value;
                // Columns are rebuilt too, because the month fee caption depends on the contract's
                // module.
                BuildColumns();
                LoadFees();
            }
        }

        public void FinishEditing()
        {
            // The fees are saved by their dialogs; the list holds no pending edits.
        }

        /// <summary>
        /// The kinds a fee counts as: a role fee, a production fee, or a period fee (any period fee
        /// is a season fee) with the kind its performance payment gives and, with a salary level,
        /// a salary level fee.
        /// </summary>
        private static ts_DataPersContractRolle.FeeEntryType GetEntryTypes(ts_DataPersContractRolle fee)
        {
            // The order matters: a role fee counts only as RoleFee even with a production set, and
            // only a fee that is neither counts as a period fee. Example: a period fee billed as
            // Gage with a salary level gives SeasonFee, MonatsGage and ValueType.
            if (fee.IsRoleFee)
                return ts_DataPersContractRolle.FeeEntryType.RoleFee;
            if (fee.ProductionId != null)
                return ts_DataPersContractRolle.FeeEntryType.PerformanceFee;

            var types = ts_DataPersContractRolle.FeeEntryType.SeasonFee;
            // A billing kind not listed here adds nothing, so that fee matches only when
            // SeasonFee, or ValueType for a fee with a salary level, is listed.
            switch (fee.VstAbrechnung)
            {
                case ts_DataPersContractRolle.eVAbrechnung.NurProduktionen:
                case ts_DataPersContractRolle.eVAbrechnung.ProduktionenOderProben:
                case ts_DataPersContractRolle.eVAbrechnung.NurGastspiel:
                case ts_DataPersContractRolle.eVAbrechnung.pPerformance:
                    types |= ts_DataPersContractRolle.FeeEntryType.PerEvent;
                    break;
                case ts_DataPersContractRolle.eVAbrechnung.Gage:
                case ts_DataPersContractRolle.eVAbrechnung.MonthlyFee:
                    types |= ts_DataPersContractRolle.FeeEntryType.MonatsGage;
                    break;
                case ts_DataPersContractRolle.eVAbrechnung.Pauschal:
                    types |= ts_DataPersContractRolle.FeeEntryType.AbendGage;
                    break;
                case ts_DataPersContractRolle.eVAbrechnung.Pauschalgage:
                    types |= ts_DataPersContractRolle.FeeEntryType.Pauschalgage;
                    break;
            }
            if (fee.SalaryLevelId != null)
                types |= ts_DataPersContractRolle.FeeEntryType.ValueType;
            return types;
        }

        private bool Shows(ts_DataPersContractRolle.FeeEntryType types)
        {
            // True when any one of the given kinds is listed: with only MonatsGage listed,
            // Shows(MonatsGage | AbendGage) is true.
            return (m_feeEntryTypes & types) != ts_DataPersContractRolle.FeeEntryType.None;
        }

        private void BuildColumns()
        {
            var columns = new List<KeyValuePair<string, Func<ts_DataPersContractRolle, object>>>();
            // The first caption wins: a shared column such as salary level appears once, at its
            // first position and with its first value function, however many groups add it.
            Action<string, Func<ts_DataPersContractRolle, object>> add = (caption, value) =>
                {
                    if (columns.All(c => c.Key != caption))
                        columns.Add(new KeyValuePair<string, Func<ts_DataPersContractRolle, object>>(caption, value));
                };
            // Formats an amount as currency in the current culture.
            Func<double, object> money = v => v.ToString("C");

            if (Shows(ts_DataPersContractRolle.FeeEntryType.RoleFee | ts_DataPersContractRolle.FeeEntryType.PerformanceFee))
            {
                add(Resources.SalaryControl_ProductionCaption, f => f.GetProduction());
                add(Resources.SalaryControl_RoleCaption, f => f.Rolle);
            }
            add(Resources.SalaryControl_FromCaption, f => f.Von == null ? null : f.Von.Value.ToShortDateString());
            add(Resources.SalaryControl_ToCaption, f => f.Bis == null ? null : f.Bis.Value.ToShortDateString());
            if (Shows(ts_DataPersContractRolle.FeeEntryType.ValueType))
            {
                add(Resources.SalaryControl_SalaryLevelPersoCaption, f => f.SalaryLevel == null ? null : f.SalaryLevel.SalaryLevelName);
                add(Resources.SalaryControl_MonthFeePersoCaption, f => money(f.VstHonorar));
            }
            if (Shows(ts_DataPersContractRolle.FeeEntryType.MonatsGage | ts_DataPersContractRolle.FeeEntryType.AbendGage | ts_DataPersContractRolle.FeeEntryType.Pauschalgage))
            {
                add(Resources.SalaryControl_SalaryLevelCaption, f => f.SalaryLevel == null ? null : f.SalaryLevel.SalaryLevelName);
                add(Resources.SalaryControl_PerformanceAccountingCaption, f => f.VstAbrechnung.ConvertToString());
                // The chorus caption is used only when the contract's module group is Chorus; with
                // no contract or no group, the general caption is used.
                bool chorus = m_contract != null && m_contract.ModulGruppe != null && m_contract.ModulGruppe.Modul == ts_Module.Chorus;
                add(chorus ? Resources.SalaryControl_ChorusMonthFee : Resources.SalaryControl_MonthFeeCaption, f => money(f.VstHonorar));
                add(Resources.SalaryControl_DayFeeCaption, f => money(f.DayFee));
            }
            if (Shows(ts_DataPersContractRolle.FeeEntryType.PerEvent))
            {
                add(Resources.SalaryControl_SalaryLevelCaption, f => f.SalaryLevel == null ? null : f.SalaryLevel.SalaryLevelName);
                add(Resources.SalaryControl_PerformanceAccountingCaption, f => f.VstAbrechnung.ConvertToString());
                add(Resources.SalaryControl_PerformanceFeeCaption, f => money(f.VstHonorar));
                add(Resources.SalaryControl_BonusFeeCaption, f => money(f.BonusFee));
                add(Resources.SalaryControl_LimitCaption, f => f.VstAnzahl);
                add(Resources.SalaryControl_PerformanceCountBalanceBroughtForwardCaption, f => f.VstAnzahlVortrag);
            }
            if (Shows(ts_DataPersContractRolle.FeeEntryType.SeasonFee | ts_DataPersContractRolle.FeeEntryType.RoleFee | ts_DataPersContractRolle.FeeEntryType.PerformanceFee))
            {
                add(Resources.SalaryControl_PerformanceFeeCaption, f => money(f.VstHonorar));
                add(Resources.SalaryControl_PerformanceAccountingCaption, f => f.VstAbrechnung.ConvertToString());
                add(Resources.SalaryControl_RehearsalFeeCaption, f => money(f.ProbenHonorar));
                add(Resources.SalaryControl_RehearsalAccountingCaption, f => f.ProbenAbrechnung.ConvertToString());
            }
            if (Shows(ts_DataPersContractRolle.FeeEntryType.RoleFee))
            {
                add(Resources.SalaryControl_TravelExpensesFlat, f => money(f.TravelExpensesFlat));
                add(Resources.SalaryControl_OvernightExpensesFlat, f => money(f.OvernightExpensesFlat));
            }

            m_grid.Columns.Clear();
            foreach (var column in columns)
            {
                // The column's value function is kept in Tag for LoadFees; with sorting off, rows
                // keep the order of the contract's fees.
                m_grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = column.Key, Tag = column.Value, SortMode = DataGridViewColumnSortMode.NotSortable });
            }
        }

        private void LoadFees()
        {
            // A fee is kept when any of its kinds is listed; with None, nothing can match, so the
            // filter is not run.
            m_fees = m_contract == null || m_feeEntryTypes == ts_DataPersContractRolle.FeeEntryType.None
                         ? new List<ts_DataPersContractRolle>()
                         : m_contract.ContractRolle.Where(f => Shows(GetEntryTypes(f))).ToList();

            m_grid.Rows.Clear();
            foreach (ts_DataPersContractRolle fee in m_fees)
            {
                // Each cell comes from calling its column's Tag function on the fee, so the values
                // line up with the columns BuildColumns made.
                int index = m_grid.Rows.Add(m_grid.Columns.Cast<DataGridViewColumn>().Select(c => ((Func<ts_DataPersContractRolle, object>)c.Tag)(fee)).ToArray());
                // The fee rides on its row so CurrentFee can return it without an index into
                // m_fees.
                m_grid.Rows[index].Tag = fee;
            }
            // Clearing the rows changes the current row, so the buttons are updated again.
            UpdateButtons();
        }

        private ts_DataPersContractRolle CurrentFee
        {
            // Null when no row is current, as in an empty grid.
            get { return m_grid.CurrentRow == null ? null : m_grid.CurrentRow.Tag as ts_DataPersContractRolle; }
        }

        private void UpdateButtons()
        {
            // Adding needs only an editable contract; editing also needs a selected fee.
            m_btnAdd.Enabled = m_isContractEditable && m_contract != null;
            m_btnEdit.Enabled = m_isContractEditable && CurrentFee != null;
        }

        private void AddFee()
        {
            // Checked again because the enabled state is only refreshed on load, selection and
            // IsContractEditable changes.
            if (!m_isContractEditable || m_contract == null)
                return;

            var args = new DetailContractRoleFormEventArgs(m_contract, null);
            if (AddingNew != null)
                AddingNew(this, args);
            ShowEditForm(args.EditForm ?? new frmEnsembleFee(m_contract));
        }

        private void EditFee()
        {
            ts_DataPersContractRolle fee = CurrentFee;
            // Double-clicks also come here, so this check is what stops edits on a read-only
            // contract or with no row selected.
            if (!m_isContractEditable || fee == null)
                return;

            var args = new DetailContractRoleFormEventArgs(m_contract, fee);
            if (Editing != null)
                Editing(this, args);
            ShowEditForm(args.EditForm ?? new frmEnsembleFee(fee));
        }

        private void ShowEditForm(Form form)
        {
            // The dialog is disposed however it closes, including one a handler supplied.
            using (form)
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            // A new fee is linked to the contract; the refresh takes it into the contract's fees.
            m_contract.RefreshContractRolle();
            // Rebuilding the rows from the refreshed fees shows a new fee and an edited fee's new
            // values.
            LoadFees();
            // Raised only after OK and after the reload, so a handler sees the updated list.
            if (ListChanged != null)
                ListChanged(this, EventArgs.Empty);
        }
    }
}
