using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table PersContractPerso: a work area of a contract (its position PersSort in the work
    /// area, whether it is the main one) with the contract's duty roster settings there.
    /// </summary>
    public partial class ts_DataPersContractPerso : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.PersContractPersoId, t.ContractID, t.ABId, t.PersSort, t.IsMainWorkArea, t.CopyShiftFromContract, t.CopyShiftToContracts, " +
                                          "t.HandicappedLeaveDays, t.MaxStunden, t.SpecialLeaveDays, t.StdABGruppe, t.Zyklus, t.ZyklusWo, t.LastModified, t.UserModified FROM PersContractPerso t";

        private int m_contractId;
        private ts_DataPersContract m_contract;

        internal ts_DataPersContractPerso(TsDBA connection) : base(connection)
        {
            CopyShiftToContracts = string.Empty;
        }

        internal ts_DataPersContractPerso(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PersContractPersoId = Field<int>(record, 0);
            m_contractId = Field<int>(record, 1);
            ArbeitsbereichId = Field<int>(record, 2);
            PersSort = Field<int>(record, 3);
            IsMainWorkArea = Field<bool>(record, 4);
            CopyShiftFromContract = Field<int?>(record, 5);
            CopyShiftToContracts = Field<string>(record, 6);
            HandicappedLeaveDays = Field<double>(record, 7);
            MaxStunden = Field<double>(record, 8);
            SpecialLeaveDays = Field<double>(record, 9);
            StdABGruppe = Field<int?>(record, 10);
            Zyklus = Field<int?>(record, 11);
            ZyklusWo = Field<int>(record, 12);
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
                    "SpecialLeaveDays", "StdABGruppe", "Zyklus", "ZyklusWo"
                };
            }
        }

        protected override object[] GetValues()
        {
            return new object[]
            {
                m_contract == null ? m_contractId : m_contract.VertragsNr, ArbeitsbereichId, PersSort, IsMainWorkArea, CopyShiftFromContract, CopyShiftToContracts,
                HandicappedLeaveDays, MaxStunden, SpecialLeaveDays, StdABGruppe, Zyklus, ZyklusWo
            };
        }

        protected override int Key
        {
            get { return PersContractPersoId; }
            set { PersContractPersoId = value; }
        }

        internal int PersContractPersoId { get; private set; }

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

        public ts_DataArbeitsbereich Arbeitsbereich
        {
            get { return new ts_DataArbeitsbereich_C(Connection, ArbeitsbereichId).FirstOrDefault(); }
            set { ArbeitsbereichId = value == null ? 0 : value.ArbeitsbereichId; }
        }

        /// <summary>The position of the contract's person in the work area.</summary>
        public int PersSort { get; set; }

        public bool IsMainWorkArea { get; set; }

        /// <summary>The contract whose shifts the roster copies to this one; null when none.</summary>
        public int? CopyShiftFromContract { get; set; }

        /// <summary>The contracts (numbers separated by commas) the roster copies this one's shifts to.</summary>
        public string CopyShiftToContracts { get; set; }

        public double HandicappedLeaveDays { get; set; }

        /// <summary>The most hours a month.</summary>
        public double MaxStunden { get; set; }

        public double SpecialLeaveDays { get; set; }

        /// <summary>The standard group of the work area the staff member belongs to; null when none.</summary>
        public int? StdABGruppe { get; set; }

        /// <summary>The shift cycle of the staff member; null when none.</summary>
        public int? Zyklus { get; set; }

        /// <summary>The week of the shift cycle the staff member starts in.</summary>
        public int ZyklusWo { get; set; }

        /// <summary>The working minutes the duty roster plans for the contract in the period.</summary>
        public int GetWorkingMinutesForPeriod(Zeitraum period)
        {
            object minutes = Connection.ExecuteScalar("SELECT SUM(e.Minutes) FROM DienstplanEintrag e WHERE e.ContractID = @p0 AND e.Datum >= @p1 AND e.Datum < @p2 AND e.DienstplanEintragArtId = @p3",
                Vertrag.VertragsNr, period.Start.Date, DayAfter(period.End), ts_DataDienstplanEintragArt_C.GetArbeitsplan().DienstplanEintragArtId);
            return minutes == null ? 0 : Convert.ToInt32(minutes);
        }
    }
}
