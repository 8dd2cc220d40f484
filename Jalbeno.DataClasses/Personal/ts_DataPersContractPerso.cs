using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table PersContractPerso: a work area of a contract (its position PersSort in the work
    /// area, whether it is the main one, else the period it holds) with the contract's duty roster settings
    /// there: working percentage, shift cycle, default work group, leave days and pay-out rules.
    /// </summary>
    public partial class ts_DataPersContractPerso : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.PersContractPersoId, t.ContractID, t.ABId, t.PersSort, t.IsMainWorkArea, t.CopyShiftFromContract, t.CopyShiftToContracts, " +
                                          "t.HandicappedLeaveDays, t.MaxStunden, t.SpecialLeaveDays, t.StdABGruppe, t.Zyklus, t.ZyklusWo, " +
                                          "t.WorkAreaVon, t.WorkAreaBis, t.WorkingPercent, t.IsUsingDayOffCreditsFromDutyRosterEntries, t.LastModified, t.UserModified FROM PersContractPerso t";

        private int m_contractId;
        private ts_DataPersContract m_contract;
        private string m_copyShiftToContracts;
        private int? m_stdABGruppe;
        private int? m_zyklus;
        private IList<ts_DataTimeAccountUsage> m_timeAccountUsage;

        internal ts_DataPersContractPerso(TsDBA connection) : base(connection)
        {
            m_copyShiftToContracts = string.Empty;
            WorkingPercent = 100;
        }

        internal ts_DataPersContractPerso(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PersContractPersoId = Field<int>(record, 0);
            m_contractId = Field<int>(record, 1);
            ArbeitsbereichId = Field<int>(record, 2);
            PersSort = Field<int>(record, 3);
            IsMainWorkArea = Field<bool>(record, 4);
            CopyShiftFromContract = Field<int?>(record, 5);
            m_copyShiftToContracts = Field<string>(record, 6);
            HandicappedLeaveDays = Field<double>(record, 7);
            MaxStunden = Field<double>(record, 8);
            SpecialLeaveDays = Field<double>(record, 9);
            m_stdABGruppe = Field<int?>(record, 10);
            m_zyklus = Field<int?>(record, 11);
            ZyklusWo = Field<int>(record, 12);
            WorkAreaVon = Field<DateTime?>(record, 13);
            WorkAreaBis = Field<DateTime?>(record, 14);
            WorkingPercent = Field<double>(record, 15);
            IsUsingDayOffCreditsFromDutyRosterEntries = Field<bool>(record, 16);
            MarkSaved();
        }

        protected override string Table { get { return "PersContractPerso"; } }

        protected override string KeyColumn { get { return "PersContractPersoId"; } }

        protected override string[] Columns
        {
            get
            {
                return new[]
                {
                    "ContractID", "ABId", "PersSort", "IsMainWorkArea", "CopyShiftFromContract", "CopyShiftToContracts", "HandicappedLeaveDays", "MaxStunden",
                    "SpecialLeaveDays", "StdABGruppe", "Zyklus", "ZyklusWo", "WorkAreaVon", "WorkAreaBis", "WorkingPercent", "IsUsingDayOffCreditsFromDutyRosterEntries"
                };
            }
        }

        protected override object[] GetValues()
        {
            return new object[]
            {
                ContractID, ArbeitsbereichId, PersSort, IsMainWorkArea, CopyShiftFromContract, m_copyShiftToContracts,
                HandicappedLeaveDays, MaxStunden, SpecialLeaveDays, m_stdABGruppe, m_zyklus, ZyklusWo, WorkAreaVon, WorkAreaBis, WorkingPercent, IsUsingDayOffCreditsFromDutyRosterEntries
            };
        }

        protected override int Key
        {
            get { return PersContractPersoId; }
            set { PersContractPersoId = value; }
        }

        internal int PersContractPersoId { get; private set; }

        public int VertragsNr
        {
            get { return ContractID; }
        }

        internal int ContractID
        {
            get { return m_contract == null ? m_contractId : m_contract.VertragsNr; }
        }

        public ts_DataPersContract Vertrag
        {
            get { return m_contract ?? (m_contract = new ts_DataPersContract_C(Connection, m_contractId).FirstOrDefault()); }
            set
            {
                m_contract = value;
                m_contractId = value == null ? 0 : value.VertragsNr;
            }
        }

        public int ArbeitsbereichId { get; private set; }

        /// <summary>The work area (the cached instance).</summary>
        public ts_DataArbeitsbereich Arbeitsbereich
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataArbeitsbereich>(ts_BasicData.Arbeitsbereich, ArbeitsbereichId); }
            set { ArbeitsbereichId = value == null ? 0 : value.ArbeitsbereichId; }
        }

        /// <summary>The position of the contract's person in the work area.</summary>
        public int PersSort { get; set; }

        public bool IsMainWorkArea { get; set; }

        /// <summary>The start of a work area that is not the main one; null when open.</summary>
        public DateTime? WorkAreaVon { get; set; }

        /// <summary>The end of a work area that is not the main one; null when open.</summary>
        public DateTime? WorkAreaBis { get; set; }

        /// <summary>The period of a work area that is not the main one (open ends when not set).</summary>
        public Zeitraum WorkAreaPeriod
        {
            get { return new Zeitraum(WorkAreaVon, WorkAreaBis); }
        }

        /// <summary>The working percentage (100 full-time).</summary>
        public double WorkingPercent { get; set; }

        public bool IsUsingDayOffCreditsFromDutyRosterEntries { get; set; }

        /// <summary>The contract whose shifts the roster copies to this one; null when none.</summary>
        public int? CopyShiftFromContract { get; set; }

        /// <summary>The contracts whose rosters get the shifts entered for this one; null when none.</summary>
        public IList<ts_DataPersContract> CopyShiftToContracts
        {
            get
            {
                var ids = (m_copyShiftToContracts ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                return ids.Count == 0 ? null : ids.Select(id => new ts_DataPersContract_C(Connection, id).FirstOrDefault()).Where(c => c != null).ToList();
            }
            set { m_copyShiftToContracts = value == null ? string.Empty : string.Join(",", value.Select(c => c.VertragsNr)); }
        }

        public double HandicappedLeaveDays { get; set; }

        /// <summary>The most hours a month.</summary>
        public double MaxStunden { get; set; }

        public double SpecialLeaveDays { get; set; }

        /// <summary>The standard work group of the staff member (the cached instance); null when none.</summary>
        public ts_DataABGruppe StdABGruppe
        {
            get { return m_stdABGruppe == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataABGruppe>(ts_BasicData.ABGruppe, m_stdABGruppe.Value); }
            set { m_stdABGruppe = value == null ? (int?)null : value.Value; }
        }

        /// <summary>The shift cycle of the staff member; null when none.</summary>
        public ts_DataZyklen Zyklus
        {
            get { return m_zyklus == null ? null : Connection.Load(ts_DataZyklen.SelectSql + " WHERE t.ZyklusID = @p0", record => new ts_DataZyklen(Connection, record), m_zyklus.Value).FirstOrDefault(); }
            set { m_zyklus = value == null ? (int?)null : value.Value; }
        }

        /// <summary>The week of the shift cycle the staff member starts in.</summary>
        public int ZyklusWo { get; set; }

        public bool IsZyklusDefined
        {
            get { return m_zyklus != null && Zyklus != null && Zyklus.ZyklusWochen.Count > 0; }
        }

        /// <summary>The order in the roster: department, work area, position, name.</summary>
        public string SortKey
        {
            get
            {
                ts_DataArbeitsbereich area = Arbeitsbereich;
                return string.Format("{0:D6}|{1:D6}|{2:D6}|{3}", area == null ? 0 : area.DienstplanArtenID, area == null ? 0 : area.Sort + 1, PersSort, Vertrag == null ? string.Empty : Vertrag.PersonName);
            }
        }

        /// <summary>The pay-out rules of the time accounts of the contract.</summary>
        public IList<ts_DataTimeAccountUsage> TimeAccountUsage
        {
            get { return m_timeAccountUsage ?? (m_timeAccountUsage = Connection.Load(ts_DataTimeAccountUsage.SelectSql + " WHERE t.PersContractPersoID = @p0", record => new ts_DataTimeAccountUsage(Connection, record), PersContractPersoId)); }
        }

        /// <summary>The working percentage on the date (0 outside the contract).</summary>
        public double WorkingPercentByDate(DateTime date)
        {
            return Vertrag != null && Vertrag.Period.ContainsDate(date) ? WorkingPercent : 0;
        }

        /// <summary>The regular working minutes of the date: the weekly minutes of the contract type by the working percentage, spread over Monday to Friday.</summary>
        public int WorkingMinutesByDate(DateTime date)
        {
            if (Vertrag == null || Vertrag.ContractType == null || date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
                return 0;
            return (int)Math.Round(Vertrag.ContractType.RegulareWokingTimeMinutes * WorkingPercentByDate(date) / 100 / 5);
        }

        /// <summary>The regular working minutes of the date, or the most working minutes of a day when the contract has none.</summary>
        public int WorkingMinutesByDateOrMaxIfEmpty(DateTime date)
        {
            int minutes = WorkingMinutesByDate(date);
            return minutes > 0 ? minutes : Vertrag.ContractType.PersoParameter.MaxWorkingTime;
        }

        /// <summary>The regular working minutes of the days of the period.</summary>
        public int GetWorkingMinutesForPeriod(Zeitraum period)
        {
            return period.Days.Sum(d => WorkingMinutesByDate(d));
        }
    }
}
