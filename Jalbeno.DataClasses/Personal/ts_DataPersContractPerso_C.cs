using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The work areas of contracts, or the one with a key (none for a key none has); makes new ones.</summary>
    public class ts_DataPersContractPerso_C : List<ts_DataPersContractPerso>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersContractPerso_C(TsDBA connection, int persContractPersoId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataPersContractPerso.SelectSql + " WHERE t.PersContractPersoId = @p0", record => new ts_DataPersContractPerso(connection, record), persContractPersoId));
        }

        /// <summary>The work areas of the contracts, the main ones first.</summary>
        public ts_DataPersContractPerso_C(TsDBA connection, IEnumerable<int> contractIds)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().AddIn("t.ContractID", contractIds);
            AddRange(connection.Load(ts_DataPersContractPerso.SelectSql + where + " ORDER BY t.IsMainWorkArea DESC, t.PersSort", record => new ts_DataPersContractPerso(connection, record), where.Values));
        }

        /// <summary>A new, unsaved work area of a contract.</summary>
        public ts_DataPersContractPerso GetNew()
        {
            return new ts_DataPersContractPerso(m_connection);
        }
    }
}
