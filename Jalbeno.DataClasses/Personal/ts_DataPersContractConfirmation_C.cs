/*
 * Holds contract documents loaded in one of three ways: empty, by contract number, or by a
 * contract date they name through PersContractDateConfirmation. The connection is kept so that
 * GetNew creates documents on the same connection.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The documents that name a contract date; makes new documents.</summary>
    public partial class ts_DataPersContractConfirmation_C : List<ts_DataPersContractConfirmation>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersContractConfirmation_C(TsDBA connection)
        {
            // This constructor leaves the list empty, and the other constructors fill it after
            // calling this one.
            m_connection = connection;
        }

        /// <summary>The documents of the contract, the newest first; none for a key below 1.</summary>
        public ts_DataPersContractConfirmation_C(TsDBA connection, int contractId)
            : this(connection)
        {
            // A contract with no key yet, such as an unsaved contract at 0, yields an empty list
            // without a query.
            if (contractId > 0)
                AddRange(connection.Load(ts_DataPersContractConfirmation.SelectSql + " WHERE t.ContractID = @p0 ORDER BY t.DocumentDate DESC, t.ContractConfirmationId DESC",
                    record => new ts_DataPersContractConfirmation(connection, record), contractId));
        }

        public ts_DataPersContractConfirmation_C(TsDBA connection, ts_DataPersContractDate contractDate)
            : this(connection)
        {
            // Only documents linked to this date in PersContractDateConfirmation are loaded,
            // ordered oldest first, unlike the contract constructor, which puts the newest first.
            AddRange(connection.Load(ts_DataPersContractConfirmation.SelectSql +
                " WHERE t.ContractConfirmationId IN (SELECT d.ContractConfirmationId FROM PersContractDateConfirmation d WHERE d.ContractDateId = @p0) ORDER BY t.DocumentDate",
                record => new ts_DataPersContractConfirmation(connection, record), contractDate.ContractDateId));
        }

        /// <summary>A new, unsaved document.</summary>
        public ts_DataPersContractConfirmation GetNew()
        {
            // The new document is not added to this list.
            return new ts_DataPersContractConfirmation(m_connection);
        }
    }
}
