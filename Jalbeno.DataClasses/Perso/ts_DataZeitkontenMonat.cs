using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Zeitkontenmonat: a value (Wert) of a contract's time account in a month, of a kind ZmType.</summary>
    public partial class ts_DataZeitkontenMonat : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.ZkmId, t.VertragsNr, t.ZeitKtoNr, t.JahrMonat, t.ZmType, t.Wert, t.Note, t.FromDifferentTimeAccount, t.IsManualEntry, t.Sort, " +
                                          "t.LastModified, t.UserModified FROM Zeitkontenmonat t";

        private int m_contractId;
        private ts_DataPersContract m_contract;
        private int m_zeitKtoNr;

        internal ts_DataZeitkontenMonat(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataZeitkontenMonat(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZkmId = Field<int>(record, 0);
            m_contractId = Field<int>(record, 1);
            m_zeitKtoNr = Field<int>(record, 2);
            int yearMonth = Field<int>(record, 3);
            YearMonth = new YearMonth(yearMonth / 100, yearMonth % 100);
            ZmType = Field<eZmType>(record, 4);
            Wert = Field<double>(record, 5);
            Note = Field<string>(record, 6);
            FromDifferentTimeAccount = Field<bool>(record, 7);
            IsManualEntry = Field<bool>(record, 8);
            Sort = Field<int>(record, 9);
            MarkSaved();
        }

        protected override string Table { get { return "Zeitkontenmonat"; } }

        protected override string KeyColumn { get { return "ZkmId"; } }

        protected override string[] Columns
        {
            get { return new[] { "VertragsNr", "ZeitKtoNr", "JahrMonat", "ZmType", "Wert", "Note", "FromDifferentTimeAccount", "IsManualEntry", "Sort" }; }
        }

        protected override object[] GetValues()
        {
            return new object[]
            {
                m_contract == null ? m_contractId : m_contract.VertragsNr, m_zeitKtoNr, YearMonth.Year * 100 + YearMonth.Month, ZmType, Wert, Note,
                FromDifferentTimeAccount, IsManualEntry, Sort
            };
        }

        protected override int Key
        {
            get { return ZkmId; }
            set { ZkmId = value; }
        }

        internal int ZkmId { get; private set; }

        public ts_DataPersContract Contract
        {
            get { return m_contract ?? (m_contract = new ts_DataPersContract_C(Connection, m_contractId).FirstOrDefault()); }
            set
            {
                m_contract = value;
                m_contractId = value == null ? 0 : value.VertragsNr;
            }
        }

        public ts_DataZeitkonten TimeAccount
        {
            get
            {
                return Connection.Load(ts_DataZeitkonten.SelectSql + " WHERE t.ZeitKtoNr = @p0", record => new ts_DataZeitkonten(Connection, record), m_zeitKtoNr).FirstOrDefault();
            }
            set { m_zeitKtoNr = value == null ? 0 : value.ZeitKtoNr; }
        }

        public YearMonth YearMonth { get; set; }

        public eZmType ZmType { get; set; }

        public double Wert { get; set; }

        public string Note { get; set; }

        /// <summary>Whether the value was carried over from another time account.</summary>
        public bool FromDifferentTimeAccount { get; set; }

        public bool IsManualEntry { get; set; }

        public int Sort { get; set; }

        /// <summary>The kinds of time account values.</summary>
        public enum eZmType
        {
            None = 0,

            /// <summary>The target of a year (the debit the staff member owes).</summary>
            JahresSoll = 1,

            // The kinds part 023 enters on a contract.
            Manual = 2,
            Equalization = 3
        }
    }
}
