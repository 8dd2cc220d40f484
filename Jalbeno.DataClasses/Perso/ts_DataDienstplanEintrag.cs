using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table DienstplanEintrag: a duty roster entry of a contract on a day, of a kind, with its working minutes.</summary>
    public partial class ts_DataDienstplanEintrag : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.DienstplanEintragId, t.ContractID, t.Datum, t.DienstplanEintragArtId, t.Minutes, t.LastModified, t.UserModified FROM DienstplanEintrag t";

        private readonly int m_contractId;
        private readonly int m_artId;
        private ts_DataPersContract m_contract;

        internal ts_DataDienstplanEintrag(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DienstplanEintragId = Field<int>(record, 0);
            m_contractId = Field<int>(record, 1);
            Datum = Field<DateTime>(record, 2);
            m_artId = Field<int>(record, 3);
            Minutes = Field<int>(record, 4);
            MarkSaved();
        }

        protected override string Table { get { return "DienstplanEintrag"; } }

        protected override string KeyColumn { get { return "DienstplanEintragId"; } }

        protected override string[] Columns { get { return new[] { "ContractID", "Datum", "DienstplanEintragArtId", "Minutes" }; } }

        protected override object[] GetValues()
        {
            return new object[] { m_contractId, Datum, m_artId, Minutes };
        }

        protected override int Key
        {
            get { return DienstplanEintragId; }
            set { DienstplanEintragId = value; }
        }

        internal int DienstplanEintragId { get; private set; }

        public ts_DataPersContract Vertrag
        {
            get { return m_contract ?? (m_contract = new ts_DataPersContract_C(Connection, m_contractId).FirstOrDefault()); }
            internal set { m_contract = value; }
        }

        public DateTime Datum { get; private set; }

        /// <summary>The kind of the entry (the cached instance).</summary>
        public ts_DataDienstplanEintragArt DienstplaneintragArt
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataDienstplanEintragArt_C>(ts_BasicData.DienstplanEintragArt).FirstOrDefault(a => a.DienstplanEintragArtId == m_artId); }
        }

        public int Minutes { get; private set; }

        /// <summary>An entry without working time.</summary>
        public bool IsEmpty
        {
            get { return Minutes == 0; }
        }
    }
}
