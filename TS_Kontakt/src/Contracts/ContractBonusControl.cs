/*
 * Edits the bonus entries of one contract in a grid with a Bonus lookup column and a Note text
 * column. Setting Contract binds the grid to that contract's ContractBonus collection. Rows the
 * user adds are created in grid_AddingNew and attached to the same contract. The Bonus choices are
 * built on demand from the salary-level cache and filtered to the current contract's module, so
 * Contract must be set before the grid is used.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Contracts.Pages;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts
{
    public partial class ContractBonusControl : UserControl, IContractControl
    {
        public ContractBonusControl()
        {
            InitializeComponent();

            // At design time the control stops after the designer layout, so InitGrid and its
            // cache lookups never run there.
            if (DesignUtilities.InDesignMode)
                return;

            InitGrid();
        }

        private void InitGrid()
        {
            // These lines run after InitializeComponent, so they override the designer's false
            // values for the cancel dialog and smart save.
            grid.EnableDefaultCancelDialog = true;
            grid.EnableSmartSave = true;
            grid.AllowAddNew = true;
            grid.Columns.Add(new LookupGridColumn(
                                 "Bonus",
                                 Resources.ContractBonusControl_BonusColumnCaption,
                                 typeof(ts_DataZulagen),
                                 150,
                                 new GridColumnLookupConfiguration
                                     {
                                         AllowNull = false,
                                         ColumnNames = "Name",
                                         ColumnWidths = "120",
                                         DynamicDataSource = obj => GetSalaryLevelDataSource(obj),
                                         DisplayMember = "SalaryLevelShortName",
                                         MultiColumn = true
                                     }));
            grid.Columns.Add(new GridColumn(
                                 "Note",
                                 Resources.ContractBonusControl_NoteColumnCaption,
                                 typeof(string),
                                 80));
        }

        /// <summary>
        /// The lookup column calls this each time it needs its list, and the argument is not used.
        /// It reads Contract at that moment, so the list follows whichever contract is bound and
        /// holds only salary levels whose Module equals that contract's module.
        /// </summary>
        private object GetSalaryLevelDataSource(object arg)
        {
            //lookup zulage (zulage im current module);
            return ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.SalaryLevel).Where(n => Contract.ModulGruppe.Modul == n.Module).ToList();
        }

        #region Public Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ts_DataPersContract Contract
        {
            get { return m_contract; }
            set
            {
                // The grid is rebound on every assignment; a null contract fails here when its
                // ContractBonus is read.
                m_contract = value;
                grid.DataSource = m_contract.ContractBonus;
            }
        }

        public bool IsContractEditable
        {
            get { return m_isContractEditable; }
            set { m_isContractEditable = value; }
        }

        #endregion

        public void FinishEditing()
        {
            grid.FinishEditing(false);
        }

        private void grid_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Each new row is a fresh bonus entry that is linked to the bound contract before the
            // grid receives it, so it belongs to that contract from the start.
            var cbz = new ts_DataContractBonus_C(ts_evt.aktConnection, -1).GetNew();
            cbz.Contract = Contract;

            e.NewObject = cbz;
        }

        private ts_DataPersContract m_contract;
        private bool m_isContractEditable;
    }
}
