/*
 * Maps one PersContractDateConfirmation row to an editable object. The record constructor reads
 * the columns by position and marks the object saved, and the base class writes it through Table,
 * KeyColumn, Columns and GetValues. The document and contract date links are held both as ids and
 * as objects. GetValues prefers the object's id.
 */
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersContractDateConfirmation: a contract date a document names, possibly as cancelled.</summary>
    public partial class ts_DataPersContractDateConfirmation : ts_DataEditable
    {
        /// <summary>
        /// The column order fixes the indexes the record constructor reads: 0 Id, 1 document id, 2
        /// date id, 3 IsCancellation.
        /// </summary>
        internal const string SelectSql = "SELECT t.Id, t.ContractConfirmationId, t.ContractDateId, t.IsCancellation, t.LastModified, t.UserModified FROM PersContractDateConfirmation t";

        private int m_confirmationId;
        private int m_contractDateId;
        private ts_DataPersContractConfirmation m_confirmation;
        private ts_DataPersContractDate m_contractDate;

        internal ts_DataPersContractDateConfirmation(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersContractDateConfirmation(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            Id = Field<int>(record, 0);
            m_confirmationId = Field<int>(record, 1);
            m_contractDateId = Field<int>(record, 2);
            IsCancellation = Field<bool>(record, 3);
            MarkSaved();
        }

        protected override string Table { get { return "PersContractDateConfirmation"; } }

        protected override string KeyColumn { get { return "Id"; } }

        protected override string[] Columns { get { return new[] { "ContractConfirmationId", "ContractDateId", "IsCancellation" }; } }

        protected override object[] GetValues()
        {
            // The values follow the order of Columns, and a linked object wins over the stored id,
            // so a document set through Confirmation or ContractConfirmation, which update no id,
            // is still written.
            return new object[]
            {
                m_confirmation == null ? m_confirmationId : m_confirmation.ContractConfirmationId,
                m_contractDate == null ? m_contractDateId : m_contractDate.ContractDateId, IsCancellation
            };
        }

        protected override int Key
        {
            get { return Id; }
            set { Id = value; }
        }

        internal int Id { get; private set; }

        internal ts_DataPersContractConfirmation Confirmation
        {
            set { m_confirmation = value; }
        }

        public ts_DataPersContractDate ContractDate
        {
            // Loads the date by its id on first read and keeps it; when none is found it stays
            // null and the next read queries again.
            get { return m_contractDate ?? (m_contractDate = new ts_DataPersContractDate_C(Connection, m_contractDateId).FirstOrDefault()); }
            set
            {
                m_contractDate = value;
                m_contractDateId = value == null ? 0 : value.ContractDateId;
            }
        }

        /// <summary>Whether the document cancels the date.</summary>
        public bool IsCancellation { get; set; }
    }
}
