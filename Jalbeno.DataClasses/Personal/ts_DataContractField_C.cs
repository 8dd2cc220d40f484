/*
 * Holds the extra field values of contracts: one constructor starts empty, the other loads the
 * values whose ContractID equals a contract's VertragsNr, and GetNew makes unsaved values on the
 * stored connection.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The extra field values of contracts; makes new ones.</summary>
    public class ts_DataContractField_C : List<ts_DataContractField>
    {
        private readonly TsDBA m_connection;

        public ts_DataContractField_C(TsDBA connection)
        {
            m_connection = connection;
        }

        /// <summary>The values of the contract.</summary>
        public ts_DataContractField_C(TsDBA connection, ts_DataPersContract contract)
            : this(connection)
        {
            // The contract must not be null, since its VertragsNr is read here.
            AddRange(connection.Load(ts_DataContractField.SelectSql + " WHERE t.ContractID = @p0", record => new ts_DataContractField(connection, record), contract.VertragsNr));
            // Links each loaded value to the passed contract object.
            ForEach(f => f.PersContract = contract);
        }

        /// <summary>A new, unsaved value.</summary>
        public ts_DataContractField GetNew()
        {
            return new ts_DataContractField(m_connection);
        }
    }
}
