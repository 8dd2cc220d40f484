/*
 * Loads attachment entries, either the one with a given Id or all entries of one contract
 * confirmation, and makes new entries bound to the same connection.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The attachment entries of a contract document, or the one with a key; makes new ones.</summary>
    public class ts_DataContractDocumentAttachment_C : List<ts_DataContractDocumentAttachment>
    {
        private readonly TsDBA m_connection;

        public ts_DataContractDocumentAttachment_C(TsDBA connection, int id)
        {
            // The connection is kept only so that GetNew can hand it to new entries.
            m_connection = connection;
            AddRange(connection.Load(ts_DataContractDocumentAttachment.SelectSql + " WHERE t.Id = @p0", record => new ts_DataContractDocumentAttachment(connection, record), id));
        }

        public ts_DataContractDocumentAttachment_C(TsDBA connection, ts_DataPersContractConfirmation confirmation)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataContractDocumentAttachment.SelectSql + " WHERE t.ContractConfirmationId = @p0",
                record => new ts_DataContractDocumentAttachment(connection, record), confirmation.ContractConfirmationId));
        }

        /// <summary>A new, unsaved attachment entry.</summary>
        public ts_DataContractDocumentAttachment GetNew()
        {
            // The entry is not added to this list, and it stays unsaved until the caller stores
            // it.
            return new ts_DataContractDocumentAttachment(m_connection);
        }
    }
}
