using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// One row of the table Preise: a price category, valid from GueltigAb to GueltigBis (open when NULL), with its
    /// budget values: the capacity offset (percentage points), the average ticket prices by utilisation (Till50 up
    /// to Till100: at most 50 %, ..., at most 100 % of the seats sold) and the most income of a performance.
    /// </summary>
    [DataClass("Price categories")]
    public class ts_DataPreise : ts_DataEditable
    {
        private static readonly string[] s_columns = { "Name", "ShortName", "GueltigAb", "GueltigBis", "CapacityOffset", "Till50", "Till60", "Till70", "Till75", "Till80", "Till85", "Till90", "Till95", "Till100", "IncomeMax", "IsInactive" };
        internal static readonly string SelectSql = "SELECT t.PreisNr, t." + string.Join(", t.", s_columns) + ", t.LastModified, t.UserModified FROM Preise t";

        internal ts_DataPreise(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PreisNr = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            ShortName = Field<string>(record, 2);
            GueltigAb = Field<DateTime?>(record, 3);
            GueltigBis = Field<DateTime?>(record, 4);
            CapacityOffset = Field<float>(record, 5);
            Till50 = Field<float>(record, 6);
            Till60 = Field<float>(record, 7);
            Till70 = Field<float>(record, 8);
            Till75 = Field<float>(record, 9);
            Till80 = Field<float>(record, 10);
            Till85 = Field<float>(record, 11);
            Till90 = Field<float>(record, 12);
            Till95 = Field<float>(record, 13);
            Till100 = Field<float>(record, 14);
            IncomeMax = Field<double>(record, 15);
            IsInactive = Field<bool>(record, 16);
            MarkSaved();
        }

        protected override string Table { get { return "Preise"; } }

        protected override string KeyColumn { get { return "PreisNr"; } }

        protected override string[] Columns { get { return s_columns; } }

        protected override int Key
        {
            get { return PreisNr; }
            set { PreisNr = value; }
        }

        protected override object[] GetValues()
        {
            return new object[] { Name, ShortName, GueltigAb, GueltigBis, CapacityOffset, Till50, Till60, Till70, Till75, Till80, Till85, Till90, Till95, Till100, IncomeMax, IsInactive };
        }

        [Berichtsausgabe("Price category no.")]
        public int PreisNr { get; private set; }

        [Berichtsausgabe("Price category")]
        public string Name { get; set; }

        [Berichtsausgabe("Short name")]
        public string ShortName { get; private set; }

        internal DateTime? GueltigAb { get; private set; }

        internal DateTime? GueltigBis { get; private set; }

        /// <summary>The percentage points a performance of the category adds to the expected utilisation.</summary>
        public float CapacityOffset { get; set; }

        public float Till50 { get; set; }

        public float Till60 { get; set; }

        public float Till70 { get; set; }

        public float Till75 { get; set; }

        public float Till80 { get; set; }

        public float Till85 { get; set; }

        public float Till90 { get; set; }

        public float Till95 { get; set; }

        public float Till100 { get; set; }

        /// <summary>The most income of a sold-out performance of the category.</summary>
        public double IncomeMax { get; set; }

        public bool IsInactive { get; set; }

        /// <summary>The average ticket price at a utilisation of buyProbability percent (the band it falls into).</summary>
        public double GetAveragePrice(int buyProbability)
        {
            if (buyProbability <= 50) return Till50;
            if (buyProbability <= 60) return Till60;
            if (buyProbability <= 70) return Till70;
            if (buyProbability <= 75) return Till75;
            if (buyProbability <= 80) return Till80;
            if (buyProbability <= 85) return Till85;
            if (buyProbability <= 90) return Till90;
            if (buyProbability <= 95) return Till95;
            return Till100;
        }
    }
}
