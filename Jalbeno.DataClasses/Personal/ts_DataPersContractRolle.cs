using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table PersContractRolle: a fee of a contract. A fee for a role of a production
    /// (RolleId set) pays performances (VstHonorar per performance, VstAnzahl of them) and rehearsals;
    /// a fee without a role is a period fee (a salary by VstAbrechnung, or a salary level) for the
    /// contract's period or the differing start and end. Its contract dates load on first use.
    /// </summary>
    public partial class ts_DataPersContractRolle : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.ContractRolleId, t.ContractID, t.RolleId, t.ProductionId, t.SalaryLevelId, t.VstAbrechnung, t.ProbenAbrechnung, " +
                                          "t.DifferingStart, t.DifferingEnd, t.BonusFee, t.CoverFee, t.DayFee, t.ProbenAnzahlBezahlt, t.ProbenAnzahlUnbezahlt, " +
                                          "t.RehearsalsCompensatedByPerformance, t.ProbenHonorar, t.TravelExpensesFlat, t.OvernightExpensesFlat, t.VstAnzahl, " +
                                          "t.VstAnzahlVortrag, t.VstHonorar, t.FeeComment, t.RehearsalFeeComment, t.LastModified, t.UserModified FROM PersContractRolle t";

        private int m_contractId;
        private ts_DataPersContract m_contract;
        private List<ts_DataPersContractDate> m_dates;

        internal ts_DataPersContractRolle(TsDBA connection) : base(connection)
        {
            FeeComment = string.Empty;
            RehearsalFeeComment = string.Empty;
        }

        internal ts_DataPersContractRolle(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContractRolleId = Field<int>(record, 0);
            m_contractId = Field<int>(record, 1);
            RolleId = Field<int?>(record, 2);
            ProductionId = Field<int?>(record, 3);
            SalaryLevelId = Field<int?>(record, 4);
            VstAbrechnung = Field<eVAbrechnung>(record, 5);
            ProbenAbrechnung = Field<ePAbrechnung>(record, 6);
            DifferingStart = Field<DateTime?>(record, 7);
            DifferingEnd = Field<DateTime?>(record, 8);
            BonusFee = Field<double>(record, 9);
            CoverFee = Field<double>(record, 10);
            DayFee = Field<double>(record, 11);
            ProbenAnzahlBezahlt = Field<int>(record, 12);
            ProbenAnzahlUnbezahlt = Field<int>(record, 13);
            RehearsalsCompensatedByPerformance = Field<bool>(record, 14);
            ProbenHonorar = Field<double>(record, 15);
            TravelExpensesFlat = Field<double>(record, 16);
            OvernightExpensesFlat = Field<double>(record, 17);
            VstAnzahl = Field<int>(record, 18);
            VstAnzahlVortrag = Field<int>(record, 19);
            VstHonorar = Field<double>(record, 20);
            FeeComment = Field<string>(record, 21);
            RehearsalFeeComment = Field<string>(record, 22);
            MarkSaved();
        }

        protected override string Table { get { return "PersContractRolle"; } }

        protected override string KeyColumn { get { return "ContractRolleId"; } }

        protected override string[] Columns
        {
            get
            {
                return new[]
                {
                    "ContractID", "RolleId", "ProductionId", "SalaryLevelId", "VstAbrechnung", "ProbenAbrechnung", "DifferingStart", "DifferingEnd", "BonusFee",
                    "CoverFee", "DayFee", "ProbenAnzahlBezahlt", "ProbenAnzahlUnbezahlt", "RehearsalsCompensatedByPerformance", "ProbenHonorar", "TravelExpensesFlat",
                    "OvernightExpensesFlat", "VstAnzahl", "VstAnzahlVortrag", "VstHonorar", "FeeComment", "RehearsalFeeComment"
                };
            }
        }

        protected override object[] GetValues()
        {
            return new object[]
            {
                m_contract == null ? m_contractId : m_contract.VertragsNr, RolleId, ProductionId, SalaryLevelId, VstAbrechnung, ProbenAbrechnung, DifferingStart, DifferingEnd, BonusFee,
                CoverFee, DayFee, ProbenAnzahlBezahlt, ProbenAnzahlUnbezahlt, RehearsalsCompensatedByPerformance, ProbenHonorar, TravelExpensesFlat,
                OvernightExpensesFlat, VstAnzahl, VstAnzahlVortrag, VstHonorar, FeeComment, RehearsalFeeComment
            };
        }

        protected override int Key
        {
            get { return ContractRolleId; }
            set { ContractRolleId = value; }
        }

        public int ContractRolleId { get; private set; }

        public ts_DataPersContract PersContract
        {
            get { return m_contract ?? (m_contract = new ts_DataPersContract_C(Connection, m_contractId).FirstOrDefault()); }
            set
            {
                m_contract = value;
                m_contractId = value == null ? 0 : value.VertragsNr;
                if (value != null)
                    value.LinkRole(this);
            }
        }

        /// <summary>The role of the fee (ts_DataBesetzungStd); null for a period fee.</summary>
        public int? RolleId { get; set; }

        public ts_DataBesetzungStd Role
        {
            get
            {
                return RolleId == null ? null : Connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0",
                    record => new ts_DataBesetzungStd(Connection, record), RolleId.Value).FirstOrDefault();
            }
            set { RolleId = value == null ? (int?)null : value.Rolleid; }
        }

        /// <summary>The name of the role; empty for a period fee.</summary>
        public string Rolle
        {
            get { return Role == null ? string.Empty : Role.Rolle; }
        }

        /// <summary>The production the fee is booked on (for the budget); null when it has none.</summary>
        public int? ProductionId { get; set; }

        public ts_DataStueck Production
        {
            get
            {
                return ProductionId == null ? null : Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0",
                    record => new ts_DataStueck(Connection, record), ProductionId.Value).FirstOrDefault();
            }
            set { ProductionId = value == null ? (int?)null : value.SNr; }
        }

        public int? SalaryLevelId { get; set; }

        /// <summary>The salary level paid for the period; null when the fee is an amount.</summary>
        public ts_DataSalaryLevel SalaryLevel
        {
            get { return SalaryLevelId == null ? null : ts_DataSalaryLevel_C.GetSalaryLevel(Connection, SalaryLevelId.Value); }
            set { SalaryLevelId = value == null ? (int?)null : value.SalaryLevelId; }
        }

        /// <summary>How the fee (VstHonorar) is paid.</summary>
        public eVAbrechnung VstAbrechnung { get; set; }

        /// <summary>How the rehearsal fee (ProbenHonorar) is paid.</summary>
        public ePAbrechnung ProbenAbrechnung { get; set; }

        public DateTime? DifferingStart { get; set; }

        public DateTime? DifferingEnd { get; set; }

        /// <summary>The start of the fee: its own or the contract's.</summary>
        public DateTime? Von
        {
            get { return DifferingStart ?? (m_contract == null && m_contractId == 0 ? null : PersContract.Von); }
            set { DifferingStart = value; }
        }

        public DateTime? Bis
        {
            get { return DifferingEnd ?? (m_contract == null && m_contractId == 0 ? null : PersContract.Bis); }
            set { DifferingEnd = value; }
        }

        public Zeitraum Period
        {
            get { return new Zeitraum(Von, Bis); }
            set
            {
                Von = value.Start;
                Bis = value.End;
            }
        }

        public double BonusFee { get; set; }

        public double CoverFee { get; set; }

        public double DayFee { get; set; }

        public int ProbenAnzahlBezahlt { get; set; }

        public int ProbenAnzahlUnbezahlt { get; set; }

        public bool RehearsalsCompensatedByPerformance { get; set; }

        public double ProbenHonorar { get; set; }

        public double TravelExpensesFlat { get; set; }

        public double OvernightExpensesFlat { get; set; }

        /// <summary>The number of performances.</summary>
        public int VstAnzahl { get; set; }

        /// <summary>The performances carried over.</summary>
        public int VstAnzahlVortrag { get; set; }

        /// <summary>The fee per performance, or the salary of a period fee.</summary>
        public double VstHonorar { get; set; }

        public string FeeComment { get; set; }

        public string RehearsalFeeComment { get; set; }

        /// <summary>A fee for a role of a production (a period fee has no role: RolleId null or 0).</summary>
        public bool IsRoleFee
        {
            get { return (RolleId ?? 0) != 0; }
        }

        /// <summary>A fee for a period (a salary), not for a role.</summary>
        public bool IsPeriodFee
        {
            get { return !IsRoleFee; }
        }

        /// <summary>The dates of the fee, ordered by start.</summary>
        public IList<ts_DataPersContractDate> ContractDates
        {
            get
            {
                if (m_dates == null)
                {
                    m_dates = IsNew ? new List<ts_DataPersContractDate>()
                        : Connection.Load(ts_DataPersContractDate.SelectSql + " WHERE t.ContractRolleId = @p0 ORDER BY t.StartDate",
                            record => new ts_DataPersContractDate(Connection, record), ContractRolleId);
                    m_dates.ForEach(d => d.ContractRole = this);
                }
                return m_dates;
            }
        }

        /// <summary>Saves the fee and then its loaded dates.</summary>
        public override bool Save(out string message)
        {
            message = string.Empty;
            if (IsDirty && !base.Save(out message))
                return false;
            foreach (ts_DataPersContractDate date in (m_dates ?? new List<ts_DataPersContractDate>()).Where(d => d.IsDirty))
            {
                if (!date.Save(out message))
                    return false;
            }
            return true;
        }

        /// <summary>Deletes the fee with its dates.</summary>
        public override bool Delete()
        {
            if (IsNew)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM PersContractDateConfirmation WHERE ContractDateId IN (SELECT d.ContractDateId FROM PersContractDate d WHERE d.ContractRolleId = @p0)", ContractRolleId);
            Connection.ExecuteNonQuery("DELETE FROM PersContractDate WHERE ContractRolleId = @p0", ContractRolleId);
            return base.Delete();
        }

        /// <summary>How a fee is paid.</summary>
        public enum eVAbrechnung
        {
            [System.ComponentModel.Description("Performances only")]
            NurProduktionen = 0,
            [System.ComponentModel.Description("Performances or rehearsals")]
            ProduktionenOderProben = 1,
            [System.ComponentModel.Description("Guest performances only")]
            NurGastspiel = 2,
            [System.ComponentModel.Description("Flat rate")]
            Pauschal = 3,
            [System.ComponentModel.Description("Fee")]
            Gage = 4,
            [System.ComponentModel.Description("Flat fee")]
            Pauschalgage = 5,
            [System.ComponentModel.Description("Weekly fee")]
            WeeklyFee = 6,
            [System.ComponentModel.Description("Per week")]
            AWeek = 7,
            [System.ComponentModel.Description("Monthly fee")]
            MonthlyFee = 8,
            [System.ComponentModel.Description("Per year")]
            AYear = 9,
            [System.ComponentModel.Description("Hourly fee")]
            HourlyFee = 10,
            /// <summary>A fee per hour (VstHonorar).</summary>
            Honorar = HourlyFee,

            // The kinds part 023 offers.
            [System.ComponentModel.Description("Project")]
            Projekt = 11,
            [System.ComponentModel.Description("Direction")]
            Regie = 12,
            [System.ComponentModel.Description("Per performance")]
            pPerformance = 13,
            [System.ComponentModel.Description("Per rehearsal day")]
            pRehearsalDay = 14,
            [System.ComponentModel.Description("Per rehearsal hour")]
            pRehearsalHour = 15
        }

        /// <summary>Kinds of fees, for selecting them (GetFeeEntrys) and the fee editors.</summary>
        [Flags]
        public enum FeeEntryType
        {
            None = 0,
            /// <summary>Fees for roles or productions paid per performance.</summary>
            PerEvent = 1,
            /// <summary>Monthly salaries and salaries (Gage, MonthlyFee).</summary>
            MonatsGage = 2,
            /// <summary>Per-evening fees (Pauschal).</summary>
            AbendGage = 4,
            Pauschalgage = 8,
            /// <summary>Salary levels.</summary>
            ValueType = 16,
            /// <summary>Season, weekly, yearly and hourly fees.</summary>
            SeasonFee = 32,
            /// <summary>All fees (the fee history of the contract).</summary>
            RollenHistory = PerEvent | MonatsGage | AbendGage | Pauschalgage | ValueType | SeasonFee,
            /// <summary>Fees for roles (part 023's editors).</summary>
            RoleFee = 64,
            /// <summary>Fees per performance (part 023's editors).</summary>
            PerformanceFee = 128
        }

        /// <summary>The kind of the fee.</summary>
        public FeeEntryType EntryType
        {
            get
            {
                if (IsRoleFee)
                    return FeeEntryType.PerEvent;
                if (SalaryLevelId != null)
                    return FeeEntryType.ValueType;
                switch (VstAbrechnung)
                {
                    case eVAbrechnung.Gage:
                    case eVAbrechnung.MonthlyFee:
                        return FeeEntryType.MonatsGage;
                    case eVAbrechnung.Pauschal:
                        return FeeEntryType.AbendGage;
                    case eVAbrechnung.Pauschalgage:
                        return FeeEntryType.Pauschalgage;
                    case eVAbrechnung.NurProduktionen:
                    case eVAbrechnung.ProduktionenOderProben:
                    case eVAbrechnung.NurGastspiel:
                        return FeeEntryType.PerEvent;
                    default:
                        return FeeEntryType.SeasonFee;
                }
            }
        }

        /// <summary>How rehearsals are paid.</summary>
        public enum ePAbrechnung
        {
            Standard = 0,
            Einzelproben = 1,
            Tage = 2,
            Gastspiel = 3,
            Pauschal = 4
        }
    }
}
