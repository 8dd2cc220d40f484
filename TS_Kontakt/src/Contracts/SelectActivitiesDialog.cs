/*
 * Lets the user pick activities from the production of a contract's role, shows them in an
 * activity grid, and hands the grid's selection back through GetSelectedActivities. On load the
 * grid is bound to the production and the contract period, and the dialog hooks the grid's
 * PostDataFiltered event. That handler removes activities already linked by a contract date and,
 * when the checkbox is ticked, keeps only those whose cast includes this contract's person in this
 * role. Changing the checkbox or the list filter lookup runs RefreshData, which pushes the chosen
 * list filter into the grid and reloads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using DevExpress.XtraEditors.Controls;

namespace Jalbeno.Kontakt.Contracts
{
    public partial class SelectActivitiesDialog : Form
    {
        /// <summary>
        /// Contract role whose production, period, contract dates, person and role drive both the
        /// grid source and the filtering.
        /// </summary>
        private readonly ts_DataPersContractRolle m_contract;

        public SelectActivitiesDialog(ts_DataPersContractRolle contract)
        {
            m_contract = contract;

            InitializeComponent();

            // Toggling the cast-only option reloads the grid so PostDataFiltered applies or drops
            // the cast filter.
            chkShowOnlyCastedActivities.CheckedChanged += chkShowOnlyCastedActivities_CheckedChanged;
            // The checkbox text from resources is a format string: {0} receives the person's
            // search name and {1} the role.
            chkShowOnlyCastedActivities.Text = string.Format(chkShowOnlyCastedActivities.Text, contract.PersContract.Person.Suchname, contract.Rolle);
        }

        private void chkShowOnlyCastedActivities_CheckedChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void SelectActivitiesDialog_Load(object sender, EventArgs e)
        {
            // The form title is likewise a format string, filled with the production title.
            Text = string.Format(Text, m_contract.Role.Stueck.Title);

            ctrlActivityGrid.Production = m_contract.Role.Stueck;
            ctrlActivityGrid.Period = m_contract.Period;
            // The handler is attached before the list filter is initialized, so any refresh
            // started by that selection is already filtered.
            ctrlActivityGrid.PostDataFiltered += ctrlActivityGrid_PostDataFiltered;

            InitializeActivityListFilter();
        }

        private void ctrlActivityGrid_PostDataFiltered(object sender, Dispo.Forms.Activities.ActivityGridData e)
        {
            // Ids of activities already tied to the contract through a contract date; dates
            // without an activity are skipped, and the set keeps each per-activity lookup cheap.
            var activityIds = new HashSet<int>(
                from d in m_contract.ContractDates where d.ActivityId != null select d.ActivityId.Value);

            // Filter out activities which already present in the contract.
            e.Activities = from a in e.Activities where !activityIds.Contains(a.AuffNr) select a;

            if (!chkShowOnlyCastedActivities.Checked)
                return;

            // An activity stays only if one cast entry matches both this contract's person number
            // and its role id; the same person cast in another role is dropped.
            e.Activities = from a in e.Activities where a.Cast.Any(c => c.PersNr == m_contract.PersContract.PersNr && c.RolleId == m_contract.RolleId) select a;
        }

        private void InitializeActivityListFilter()
        {
            // The list items are bound through their Key and Value properties: Key becomes the
            // edit value, Value is the shown text.
            var sourceList = ts_Tools.EnumToList<ActivityListFilter>();

            cboActivityListFilter.Properties.DataSource = sourceList;
            cboActivityListFilter.Properties.DisplayMember = "Value";
            cboActivityListFilter.Properties.ValueMember = "Key";
            cboActivityListFilter.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            cboActivityListFilter.Properties.ShowHeader = false;
            cboActivityListFilter.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            // The drop-down height equals the item count, so every entry is visible without
            // scrolling.
            cboActivityListFilter.Properties.DropDownRows = sourceList.Count;
            cboActivityListFilter.SelectFirstItem();
        }

        private void RefreshData()
        {
            // A cleared filter selection shows all activities.
            ctrlActivityGrid.ListFilter = (ActivityListFilter?)cboActivityListFilter.EditValue ?? ActivityListFilter.All;
            // ListFilter is set first so the reload uses the current selection.
            ctrlActivityGrid.RefreshData();
        }

        private void cboActivityListFilter_EditValueChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Returns whatever is selected in the grid at call time; the dialog result isn't checked
        /// here, so callers check for OK themselves.
        /// </summary>
        public IEnumerable<ts_DataAuff> GetSelectedActivities()
        {
            return ctrlActivityGrid.GetSelectedActivities();
        }
    }
}
