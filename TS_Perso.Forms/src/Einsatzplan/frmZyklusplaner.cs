/*
 * Shows the cycle-planning dialog. On load it fills the date pickers from the ZyklusManager period
 * and lists each contract's person, keeping a map from list index to contract. On OK it checks
 * that the range is valid, writes it back as the period, and removes every unchecked person's
 * contract from the manager before calling TryZyklusPlanen. The "all" checkbox and the list items
 * update each other through the singleCheck flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Perso.Forms.Properties;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// This window represents the cycle scheduler and lets the
    /// user chose a date frame and persons for which cycles should
    /// be planed.
    /// </summary>
    public partial class frmZyklusplaner : Form
    {
        #region variables

        /// <summary>
        /// Cleared while chkAll sets every item, so the ItemCheck events this raises do not turn
        /// chkAll back to Indeterminate.
        /// </summary>
        bool singleCheck = true;
        readonly ZyklusManager m_zm;
        Dictionary<int, ts_DataPersContract> m_contractMap;

        #endregion

        #region constructors

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="zm">
        /// An instance of the <see cref="ZyklusManager"/> that should be used
        /// for the planning.
        /// </param>
        public frmZyklusplaner(ZyklusManager zm)
        {
            InitializeComponent();
            m_zm = zm;
        }

        #endregion

        #region methods

        private void frmZyklusplaner_Load(object sender, EventArgs e)
        {
            Zeitraum rosterDateFrame;

            rosterDateFrame = m_zm.Period;

            // new DateTime(1, 1, 1) is default(DateTime), so a period start that was never set
            // shows today instead.
            if (rosterDateFrame.Start == new DateTime(1, 1, 1))
            {
                this.dtpVon.Value = DateTime.Today;
            }
            else
            {
                this.dtpVon.Value = m_zm.Period.Start;
            }

            rosterDateFrame = m_zm.Period;

            if (rosterDateFrame.End == new DateTime(1, 1, 1))
            {
                this.dtpBis.Value = DateTime.Today;
            }
            else
            {
                this.dtpBis.Value = m_zm.Period.End;
            }

            this.dtpVon.MinDate = m_zm.MinDate;

            this.clbWorker.Items.Clear();

            // The key is the index returned by Items.Add, which matches the item's position
            // because the list was just cleared.
            this.m_contractMap = new Dictionary<int, ts_DataPersContract>();
            foreach (ts_DataPersContract contract in m_zm.Vertraege.Values)
            {
                int index = this.clbWorker.Items.Add
                    (contract.PersonName, false);
                this.m_contractMap.Add(index, contract);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.dtpVon.Value > this.dtpBis.Value)
            {
                this.errorProvider1.SetError(this.dtpVon,
                    Resources.frmZyklusplaner_EndBeforeStartError);
                this.errorProvider1.SetError(this.dtpBis,
                    Resources.frmZyklusplaner_EndBeforeStartError);
                return;
            }
            this.errorProvider1.Clear();

            this.m_zm.Period = new Zeitraum(this.dtpVon.Value, this.dtpBis.Value);

            // Taking the checked indices out leaves only unchecked contracts in the map. Those are
            // then removed from the manager, so planning covers only the checked people.
            foreach (int i in this.clbWorker.CheckedIndices)
            {
                this.m_contractMap.Remove(i);
            }

            foreach (ts_DataPersContract contract in this.m_contractMap.Values)
            {
                this.m_zm.RemoveContract(contract);
            }

            // Runs only after the period and the contract set have been updated, so planning sees
            // both changes.
            this.m_zm.TryZyklusPlanen();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            this.singleCheck = false;
            // Clicking an item while chkAll is Unchecked sets it to Indeterminate. That makes
            // Checked true and raises this event, and this guard keeps it from checking every
            // item.
            if (this.chkAll.CheckState != CheckState.Indeterminate)
            {
                for (int i = 0; i < this.clbWorker.Items.Count; i++)
                {
                    this.clbWorker.SetItemChecked(i, this.chkAll.Checked);
                }
            }
            this.singleCheck = true;

        }

        /// <summary>
        /// Any item the user toggles, in either direction, leaves the "all" state undefined.
        /// </summary>
        private void clbWorker_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (this.singleCheck)
            {
                this.chkAll.CheckState = CheckState.Indeterminate;
            }

        }

        #endregion
    }
}
