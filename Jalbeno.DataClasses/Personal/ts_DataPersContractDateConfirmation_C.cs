using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The dates named by a document (none for a number below 1: a collection to make new ones with).</summary>
    public class ts_DataPersContractDateConfirmation_C : List<ts_DataPersContractDateConfirmation>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersContractDateConfirmation_C(TsDBA connection, int contractConfirmationId)
        {
            m_connection = connection;
            if (contractConfirmationId > 0)
                AddRange(connection.Load(ts_DataPersContractDateConfirmation.SelectSql + " WHERE t.ContractConfirmationId = @p0 ORDER BY t.Id",
                    r => new ts_DataPersContractDateConfirmation(connection, r), contractConfirmationId));
        }

        /// <summary>A new, unsaved entry.</summary>
        public ts_DataPersContractDateConfirmation GetNew()
        {
            return new ts_DataPersContractDateConfirmation(m_connection);
        }
    }
}
