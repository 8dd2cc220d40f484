/*
 * Lets the user pick person contracts for a period, either from a sorted multi-select list or from
 * a contract tree in one of three groupings. InitData loads contracts for the user's departments
 * into m_contracts, then InitControls shows the list or the tree for the current TreeType and
 * fills it. Contracts reads the selection back from whichever view is visible. Selection changes
 * raise ContractsChanged, except while m_isInitializing is set during list rebinding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Core;

namespace Jalbeno.Perso.EinsatzPlan
{
    public partial class tsCtrlSelectPersDepartment : UserControl
    {
        /// <summary>
        /// Handler signature for ContractsChanged; the event args carry no data, so subscribers
        /// read Contracts themselves.
        /// </summary>
        public delegate void contractsChanged(object sender, EventArgsSelectedContractsChanged e);


        public event contractsChanged ContractsChanged;

        /// <summary>
        /// Module and period from the last InitData call; both are compared there to decide whether
        /// a reload can be skipped.
        /// </summary>
        private ts_Module m_modul;
        private Zeitraum m_period;
        private IList<ts_DataPersContract> m_contracts;
        /// <summary>
        /// Selection captured just before a reload so InitList can restore it on the new list
        /// items.
        /// </summary>
        private IList<ts_DataPersContract> m_tempSelectedcontracts;
        /// <summary>
        /// While true, OnContractsChanged raises nothing, so binding and reselecting the list don't
        /// fire one event per item.
        /// </summary>
        private bool m_isInitializing;

        public tsCtrlSelectPersDepartment()
        {
            InitializeComponent();
            btnRefresh.Image = ImageResources.Refresh;
            tsbContractType.Image = ImageResources.ContractTypeTree;
            tsbTreeWorkArea.Image = ImageResources.Tree;
            chkOnlyCurrentMonth.Image = ImageResources.MonthFilter;
        }

        public string SelectionDescription
        {
            get
            {
                // List mode only describes selections of 1 to 10 people; none or 11 and more gives
                // an empty string.
                if (lstPersonen.Visible)
                {
                    if (lstPersonen.SelectedItems.Count > 0 && lstPersonen.SelectedItems.Count <= 10)
                    {
                        return Contracts.JoinToString(", ", n => n.PersonName);
                    }
                }
                else if (ctrlContractTreeView1.Visible)
                {
                    return ctrlContractTreeView1.GetCaption();
                }
                return string.Empty;
            }
        }

        public IList<ts_DataPersContract> AllContracts
        {
            get
            {
                return m_contracts;
            }
        }

        /// <summary>
        /// The getter builds a new snapshot each call. The setter sets TreeType first, which
        /// rebuilds the view if contracts are loaded. Setting Checked in code does not raise Click,
        /// so the month filter itself does not trigger a reload here.
        /// </summary>
        public DepartmentSelectionSettings Settings
        {
            get
            {
                return new DepartmentSelectionSettings
                           {
                               TreeListType = this.TreeType,
                               ShowOnlyContractsOfMonth = this.chkOnlyCurrentMonth.Checked
                };
            }
            set
            {
                this.TreeType = value.TreeListType;
                this.chkOnlyCurrentMonth.Checked = value.ShowOnlyContractsOfMonth;
            }
        }

        [NotNull]
        public IList<ts_DataPersContract> Contracts
        {
            // Reads from the visible view; if neither view is visible, returns an empty array
            // rather than null.
            get
            {
                if (lstPersonen.Visible)
                {
                    var tmp = new ts_DataPersContract[lstPersonen.SelectedItems.Count];
                    for (int i = 0; i < lstPersonen.SelectedItems.Count; i++)
                    {
                        // List items are (caption, contract) tuples built in InitList, so Item2 is
                        // the contract.
                        tmp[i] = ((Tuple<string, ts_DataPersContract>)lstPersonen.SelectedItems[i]).Item2;
                    }
                    return tmp;
                }
                if (ctrlContractTreeView1.Visible)
                {
                    return ctrlContractTreeView1.Contracts ?? new ts_DataPersContract[0];
                }
                return new ts_DataPersContract[0];
            }
        }


        public bool InitData(Zeitraum zeitraum, ts_Module modul, bool force = false)
        {
            // The month filter is hidden when the period starts on 1 January and ends on 31
            // December, because the widened year period would equal it anyway.
            chkOnlyCurrentMonth.Visible = zeitraum.Start.Month != 1 /* Januar */ || zeitraum.Start.Day != 1 || zeitraum.End.Month != 12 ||
                                  zeitraum.End.Day != 31;
            // A reload is skipped when the module is unchanged and either the filter is visible
            // and unchecked with the same years, or the period is unchanged. Example: filter
            // unchecked, period moves from March 2024 to April 2024; YearPeriod stays 1 Jan–31 Dec
            // 2024, so the method returns false without reloading.
            if (!force)
            {
                if (m_modul == modul)
                {
                    if ((!chkOnlyCurrentMonth.Checked && chkOnlyCurrentMonth.Visible) || m_period == zeitraum)
                    {
                        if (!chkOnlyCurrentMonth.Visible || chkOnlyCurrentMonth.Checked || (m_period.Start.Year == zeitraum.Start.Year && m_period.End.Year == zeitraum.End.Year))
                        {
                            m_modul = modul;
                            m_period = zeitraum;
                            return false;
                        }
                    }
                }
            }
            m_modul = modul;
            m_period = zeitraum;
            // Must run before DataSource is cleared, since Contracts reads the current list
            // selection.
            m_tempSelectedcontracts = Contracts;
            // Clearing DataSource is what lets InitList rebuild the list; InitList does nothing
            // while a source is bound.
            lstPersonen.DataSource = null;
            RefreshContracts();
            InitControls(TreeType);
            return true;
        }

        private void InitList()
        {
            if (lstPersonen.DataSource == null)
            {
                m_isInitializing = true;
                lstPersonen.DisplayMember = "Item1";
                // Captions come from GetCaptionByPeriod for the current period, and DisplayMember
                // shows Item1.
                lstPersonen.DataSource = m_contracts.Select(n => new Tuple<string, ts_DataPersContract>(n.GetCaptionByPeriod(m_period), n)).ToList();
                if (m_tempSelectedcontracts != null && m_tempSelectedcontracts.Count > 0)
                {
                    lstPersonen.ClearSelected();

                    for (int i = 0; i < lstPersonen.Items.Count; i++)
                    {
                        var item = ((Tuple<string, ts_DataPersContract>)lstPersonen.Items[i]).Item2;
                        // Matching uses Contains, so restoring depends on how ts_DataPersContract
                        // compares equal across reloads.
                        if (m_tempSelectedcontracts.Contains(item))
                        {
                            lstPersonen.SetSelected(i, true);
                        }
                    }

                    m_isInitializing = false;
                    // One change event for the restored selection, raised after the flag is
                    // cleared so it is not suppressed.
                    OnContractsChanged(false);
                }
                else
                {
                    m_isInitializing = false;
                }
            }
        }


        private void RefreshContracts()
        {
            // Keeps the current user's departments whose group module is part of m_modul
            // (Undefiniert accepts all) and whose PrintPermission includes Show.
            IEnumerable<ts_DataDienstplanArten> diensten = ts_evt.BasicCache.DepartmentOfCurrentUser.Where(n => (m_modul == ts_Module.Undefiniert || m_modul.HasFlag(n.Gruppe.Modul)) && (n.PrintPermission).IsFlaggedWith(DienstplanArtenPermission.Show));

            var tmp = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter
                                                                          {
                                                                              Departments = diensten,
                                                                              Period = YearPeriod,
                                                                              OnlyMainDepartment = true
                                                                          });
            tmp.LoadPersonen();
            tmp.LoadPersoContract();
            // Stored sorted by SortKey; both views and AllContracts use this array.
            m_contracts = tmp.OrderBy(n => n.SortKey).ToArray();
        }

        /// <summary>
        /// Unchecked filter widens to whole years, e.g. 15 Mar 2024 – 20 Feb 2025 becomes 1 Jan
        /// 2024 – 31 Dec 2025; checked uses m_period as is.
        /// </summary>
        private Zeitraum YearPeriod
        {
            get
            {
                if (!chkOnlyCurrentMonth.Checked)
                {
                    return new Zeitraum(new DateTime(m_period.Start.Year, 1, 1), new DateTime(m_period.End.Year, 12, 31));
                }
                return m_period;
            }
        }

        public TreeList TreeType
        {
            // Checks buttons in a fixed order and falls back to Tree when none is checked.
            get
            {
                if (tsbList.Checked)
                {
                    return TreeList.List;
                }
                if (tsbTreeList.Checked)
                {
                    return TreeList.TreeList;
                }
                if (tsbContractType.Checked)
                {
                    return TreeList.TreeContractType;
                }
                return TreeList.Tree;
            }
            set
            {
                this.tsbList.Checked = value == TreeList.List;
                this.tsbTreeWorkArea.Checked = value == TreeList.Tree;
                this.tsbTreeList.Checked = value == TreeList.TreeList;
                this.tsbContractType.Checked = value == TreeList.TreeContractType;
                // Before the first InitData there is nothing to show, so only the button states
                // change.
                if (m_contracts != null) InitControls(value);
            }
        }

        private void InitControls(TreeList listVisible)
        {
            switch (listVisible)
            {
                case TreeList.Tree:
                case TreeList.TreeList:
                case TreeList.TreeContractType:
                    this.lstPersonen.Visible = false;
                    this.ctrlContractTreeView1.Visible = true;
                    // The cast passes the enum's number (Tree 1, TreeList 2, TreeContractType 3),
                    // so these values must match ContractTreeGrouping.
                    this.ctrlContractTreeView1.Fill(m_contracts, YearPeriod, (Jalbeno.Core.Controls.Filter.ContractTreeGrouping)listVisible);
                    break;
                case TreeList.List:
                    this.lstPersonen.Visible = true;
                    this.ctrlContractTreeView1.Visible = false;
                    InitList();
                    break;
                default:
                    throw new ArgumentOutOfRangeException("listVisible");
            }
        }

        private void tsbList_Click(object sender, EventArgs e)
        {
            TreeType = TreeList.List;
        }

        private void tsbTree_Click(object sender, EventArgs e)
        {
            TreeType = TreeList.Tree;
        }


        private void tsbTreeList_Click(object sender, EventArgs e)
        {
            TreeType = TreeList.TreeList;
        }

        private void lstPersonen_SelectedValueChanged(object sender, EventArgs e)
        {
            OnContractsChanged(false);
        }

        private void OnContractsChanged(bool force)
        {
            // No event during initialization, and an empty selection only raises when forced, as
            // the refresh button does.
            if (ContractsChanged != null && !m_isInitializing)
            {
                if (Contracts.Count > 0 || force)
                {
                    ContractsChanged(this, new EventArgsSelectedContractsChanged());
                }
            }
        }

        private void ctrlContractTreeView1_TreeViewAfterSelect(object sender, EventArgs e)
        {
            // Raises only while the tree has no checked nodes.
            if (!ctrlContractTreeView1.HasCheckedNodes)
            {
                OnContractsChanged(false);
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            OnContractsChanged(true);
        }

        /// <summary>
        /// Shape of the settings snapshot so it can be stored with XmlSerializer.
        /// </summary>
        [XmlRoot]
        public class DepartmentSelectionSettings
        {
            public TreeList TreeListType
            {
                get;
                set;
            }
            public bool ShowOnlyContractsOfMonth
            {
                get;
                set;
            }
        }

        private void chkOnlyCurrentMonth_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked, so the forced reload uses the new filter
            // state and YearPeriod.
            this.InitData(m_period, m_modul, true);
        }

        /// <summary>
        /// Order matters: InitControls casts these values to ContractTreeGrouping.
        /// </summary>
        public enum TreeList
        {
            List,
            Tree,
            TreeList,
            TreeContractType

        }

        private void tsbContractType_Click(object sender, EventArgs e)
        {
            TreeType = TreeList.TreeContractType;
        }
    }
}
