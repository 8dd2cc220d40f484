/*
 * Links a file in the attachment service to a contract document, as one row of
 * ContractDocumentAttachment. Columns and GetValues give the base class the names and values of
 * the writable columns, and Key maps the base key onto Id.
 */
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ContractDocumentAttachment: a file of the attachment service attached to a contract document.</summary>
    public class ts_DataContractDocumentAttachment : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.Id, t.ContractConfirmationId, t.AttachmentId, t.LastModified, t.UserModified FROM ContractDocumentAttachment t";

        internal ts_DataContractDocumentAttachment(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataContractDocumentAttachment(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            Id = Field<int>(record, 0);
            ContractConfirmationId = Field<int>(record, 1);
            AttachmentId = Field<int>(record, 2);
            MarkSaved();
        }

        protected override string Table { get { return "ContractDocumentAttachment"; } }

        protected override string KeyColumn { get { return "Id"; } }

        /// <summary>
        /// Columns and GetValues must keep the same order, so that each name matches the value at
        /// the same place.
        /// </summary>
        protected override string[] Columns { get { return new[] { "ContractConfirmationId", "AttachmentId" }; } }

        protected override object[] GetValues()
        {
            return new object[] { ContractConfirmationId, AttachmentId };
        }

        protected override int Key
        {
            // Key reads and writes Id, so anything the base class stores through Key ends up in
            // Id.
            get { return Id; }
            set { Id = value; }
        }

        internal int Id { get; private set; }

        public int ContractConfirmationId { get; set; }

        /// <summary>The number of the file in the attachment service.</summary>
        public int AttachmentId { get; set; }
    }
}
