using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Contract;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Tools.Extensions;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Vertraege
{
    partial class frmAddContractDateConfirmation2 : Form
    {
        private interface IListDataItem
        {
            DateTime Date { get; }

            ts_DataBesetzungStd Role { get; }

            string Note { get; }

            string ActivityType { get; }

            string Status { get; }

            string Source { get; }
        }

        private class RoleComboData
        {
            public ts_DataBesetzungStd Role { get; set; }

            public override string ToString()
            {
                return Role.Stueck.Title + " - " + Role.RolleKurz;
            }
        }

        private class ContractDateListDataItem : IListDataItem
        {
            private readonly ts_DataPersContractDate m_contractDate;

            public ContractDateListDataItem(ts_DataPersContractDate contractDate)
            {
                Assumes.IsTrue(contractDate.Start.HasValue);

                m_contractDate = contractDate;
            }

            public DateTime Date
            {
                get
                {
                    return m_contractDate.Start.Value;
                }
            }

            public string Note
            {
                get
                {
                    return m_contractDate.Note;
                }
            }

            public string ActivityType
            {
                get
                {
                    if (m_contractDate.IsCastDate || m_contractDate.IsActivityDate)
                    {
                        return (m_contractDate.IsRehearsal) ? Resources.ContractDateListDataItem_ActivityType_Rehearsal : Resources.ContractDateListDataItem_ActivityType_Performance;      
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
            }

            public string Status
            {
                get
                {
                    return m_contractDate.Status.NameShort + ((m_contractDate.IsCanceled) ? Resources.ContractDateListDataItem_Status_Canceled : String.Empty); 
                }
            }

            public string Source
            {
                get
                {
                    return Resources.ContractDateListDataItem_Source_Contract;
                }
            }

            public ts_DataBesetzungStd Role
            {
                get
                {
                    return m_contractDate.Role;
                }
            }

            public ts_DataPersContractDate Data
            {
                get
                {
                    return m_contractDate;
                }
            }
        }

        private class CastListDataItem : IListDataItem
        {
            private readonly ts_DataBesetzungData m_cast;

            public CastListDataItem(ts_DataBesetzungData cast)
            {
                m_cast = cast;
            }

            public DateTime Date
            {
                get
                {
                    return m_cast.Start;
                }
            }

            public string Note
            {
                get
                {
                    return string.Empty;
                }
            }
      
            public string ActivityType
            {
                get
                {
                    return (m_cast.AuffTyp.IsRehearsal) ? Resources.CastListDataItem_ActivityType_Rehearsal : Resources.CastListDataItem_ActivityType_Performance;
                }
            }

            public string Status
            {
                get
                {
                    return m_cast.CastStatus.NameShort;
                }
            }

            public string Source
            {
                get
                {
                    return Resources.CastListDataItem_Source_Cast;
                }
            }

            public ts_DataBesetzungStd Role
            {
                get
                {
                    return m_cast.BesetzungStd;
                }
            }

            public ts_DataBesetzungData Data
            {
                get
                {
                    return m_cast;
                }
            }
        }

        private ts_DataPersContractConfirmation m_confirmation;

        public frmAddContractDateConfirmation2(ts_DataPersContractConfirmation confirmation)
        {
            InitializeComponent();

            lvDates.Groups.Add(new ListViewGroup()
                {
                    Name = "Performances", 
                    Header = Resources.frmAddContractDateConfirmation2_PerformanceDatesHeader
                });

            lvDates.Groups.Add(new ListViewGroup()
                {
                    Name = "Rehearsals",
                    Header = Resources.frmAddContractDateConfirmation2_RehearsalDatesHeader
                });

            m_confirmation = confirmation;
        }

        private void frmAddContractDate_Load(object sender, EventArgs e)
        {
            InitializeSeasons();
            InitializeRoles();
            InitializeEventHandler();
            
            LoadData();
        }

        private void UpdateStatus()
        {
            int count = lvDates.Items.Count;

            lblStatus.Text = String.Format(Resources.frmAddContractDateConfirmation2_StatusText, count);
        }

        private void InitializeEventHandler()
        {
            cboSeasons.SelectedIndexChanged += (sender, e) =>
                {
                    InitializeRoles();
                    LoadData();
                };

            cboRoles.SelectedIndexChanged += (sender, e) =>
                {
                    LoadData();
                };

            chkShowUnconfirmedOnly.CheckedChanged += (sender, e) =>
                {
                    LoadData();
                };
        }

        private void LoadData()
        {
            Zeitraum? season = GetSeasonFilter();
            ts_DataBesetzungStd role = GetRoleFilter();
            bool showUnconfirmedOnly = chkShowUnconfirmedOnly.Checked;

            IEnumerable<ts_DataBesetzungData> castData = LoadCastData(season, role);

            IEnumerable<ts_DataPersContractDate> contractDatesData = LoadContractDatesData(season, role, showUnconfirmedOnly);

            IList<IListDataItem> listItems = InitializeListData(contractDatesData, castData);

            IEnumerable<IGrouping<ts_DataBesetzungStd, IListDataItem>> groups = 
                (from ldi in listItems
                 where ldi.Role != null
                 orderby ldi.Role.Stueck.Title, ldi.Role.RolleKurz, ldi.Date
                 group ldi by ldi.Role);

            lvDates.BeginUpdate();

            lvDates.Items.Clear();
            lvDates.Groups.Clear();

            foreach (var group in groups)
            {
                ListViewGroup viewGroup = lvDates.Groups.Add(group.Key.Value.ToString(), 
                    group.Key.Stueck.Title + " - " + 
                    group.Key.RolleKurz);

                foreach (var listDateItem in group)
                {
                    ListViewItem item = lvDates.Items.Add(listDateItem.Date.ToShortDateString());

                    item.SubItems.Add(listDateItem.Note);
                    item.SubItems.Add(listDateItem.ActivityType);
                    item.SubItems.Add(listDateItem.Status);
                    item.SubItems.Add(listDateItem.Source);

                    item.Group = viewGroup;
                    item.Tag = listDateItem;
                }
            }

            lvDates.EndUpdate();

            UpdateStatus();
        }

        private IList<IListDataItem> InitializeListData(
            IEnumerable<ts_DataPersContractDate> contractDatesData, 
            IEnumerable<ts_DataBesetzungData> castData)
        {
            IList<IListDataItem> listData = new List<IListDataItem>(10);

            foreach (var date in contractDatesData)
            {
                listData.Add(new ContractDateListDataItem(date));
            }

            foreach (var cast in castData)
            {
                listData.Add(new CastListDataItem(cast));
            }

            return listData;
        }

        private IEnumerable<ts_DataPersContractDate> LoadContractDatesData(Zeitraum? period, ts_DataBesetzungStd role, bool showUnconfirmedOnly)
        {
            ts_DataPersContractDate_C cDates = new ts_DataPersContractDate_C(ts_evt.aktConnection, m_confirmation.Contract);
            cDates.LoadContractRoles();

            IEnumerable<ts_DataPersContractDate> dates =
                (from date in cDates.Except(m_confirmation.ContractDateConfirmations.Select(c => c.ContractDate).Distinct())
                 where date.Start != null
                 select date);

            if (period != null)
            {
                dates = dates.Where(
                    cd => period.Value.ContainsDate(cd.Start) || period.Value.ContainsDate(cd.End));
            }

            if (role != null)
            {
                dates = dates.Where(cd => cd.Role == role);
            }

            if (showUnconfirmedOnly)
            {
                dates = dates.Where(cd => !cd.IsConfirmed);
            }

            return dates;
        }

        private IEnumerable<ts_DataBesetzungData> LoadCastData(Zeitraum? period, ts_DataBesetzungStd role)
        {
            CastFilter castFilter = new CastFilter
                {
                    Role = role,
                    CastStatus = ts_evt.BasicCache.GetData_C<ts_DataCastStatus_C>(GlobID.CastStatus).Where(
                        n => n.CastStatus == ts_DataCastStatus.CastStatusTyp.edCastStatus_staffing_active),
                    HasNoContractDate = true,
                    Contract = m_confirmation.Contract
                };

            if (period != null)
            {
                castFilter.Period = period.Value;
            }

            ts_DataBesetzungData_C cCasts = new ts_DataBesetzungData_C(ts_evt.aktConnection, castFilter);

            return cCasts.Where(c => m_confirmation.Contract.Period.ContainsDate(c.Start, false));
        }

        private ts_DataBesetzungStd GetRoleFilter()
        {
            var selectedComboItem = cboRoles.SelectedItem as RoleComboData;

            if (selectedComboItem != null)
            {
                return selectedComboItem.Role;                
            }
            else
            {
                return null;  // all roles
            }
        }

        private Zeitraum? GetSeasonFilter()
        {
            ts_DataSpielzeit season = cboSeasons.SelectedItem as ts_DataSpielzeit;

            if (season != null)
            {
                return season.Period;
            }
            else
            {
                return null;
            }
        }

        private void InitializeSeasons()
        {
            IEnumerable<ts_DataSpielzeit> seasons = 
                from s in m_confirmation.Contract.ContractRolle.Where(r => r.IsRoleFee && r.Von != null && r.Bis != null).Select(r => r.Period).AsSeasons().Distinct()
                orderby s.Start descending
                select s;

            foreach (var season in seasons)
            {
                cboSeasons.Items.Add(season);
            }
        }
          
        private void InitializeRoles()
        {
            ts_DataSpielzeit season = (ts_DataSpielzeit)cboSeasons.SelectedItem;

            IEnumerable<ts_DataPersContractRolle> contractRoles = m_confirmation.Contract.ContractRolle.Where(r => r.IsRoleFee);

            if (season != null)
            {
                contractRoles = contractRoles.Where(r => season.Period.ContainsPeriod(r.Period, PeriodComparisonType.IntervalOverlapping));
            }

            IEnumerable<ts_DataBesetzungStd> roles = 
                (from rc in contractRoles
                 select rc.Role).Distinct().OrderBy(
                     r => r.Stueck.Title).ThenBy(r => r.RolleKurz);

            var selectedCbItem = cboRoles.SelectedItem as RoleComboData;

            cboRoles.BeginUpdate();

            cboRoles.Items.Clear();

            foreach (var role in roles)
            {
                cboRoles.Items.Add(new RoleComboData
                    {
                        Role = role
                    });
            }

            cboRoles.SelectedItem = selectedCbItem;

            cboRoles.EndUpdate();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ts_DataPersContractDateConfirmation_C confirmations = new ts_DataPersContractDateConfirmation_C(ts_evt.aktConnection, -1);

            foreach (ListViewItem item in lvDates.SelectedItems)
            {
                ts_DataPersContractDate newDate = null;

                if (item.Tag is CastListDataItem)
                {
                    // Create new contract date from cast
                    CastListDataItem castItem = (CastListDataItem)item.Tag;

                    ts_DataPersContractRolle role = (from cr in m_confirmation.Contract.ContractRolle
                                                     where cr.Role == castItem.Role
                                                      && cr.Period.ContainsDate(castItem.Date, false)
                                                     select cr).FirstOrDefault();

                    if (role != null)
                    {
                        newDate = ContractDatesBL.CreateNewContractDate(role, castItem.Data);
                    }
                }
                else
                {
                    // Existing contract date
                    ContractDateListDataItem cdItem = (ContractDateListDataItem)item.Tag;
                    newDate = cdItem.Data;
                }

                Assumes.NotNull(newDate);

                ts_DataPersContractDateConfirmation newConfirmation = confirmations.GetNew();

                newConfirmation.ContractDate = newDate;
                newConfirmation.IsCancellation = newDate.IsCanceled;
                newConfirmation.ContractConfirmation = m_confirmation;

                m_confirmation.ContractDateConfirmations.Add(newConfirmation);
            }

            DialogResult = DialogResult.OK;

            Close();
        }

        private void lblSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (ListViewItem item in lvDates.Items)
            {
                item.Selected = true;
            }

            lvDates.Select();
        }

    }
}
