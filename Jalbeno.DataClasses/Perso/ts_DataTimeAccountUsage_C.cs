using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The time accounts a work area of a contract uses (none for a number below 1: a collection to make new ones with).</summary>
    public class ts_DataTimeAccountUsage_C : List<ts_DataTimeAccountUsage>
    {
        private readonly TsDBA m_connection;

        public ts_DataTimeAccountUsage_C(TsDBA connection, int persContractPersoId)
        {
            m_connection = connection;
            if (persContractPersoId > 0)
                AddRange(connection.Load(ts_DataTimeAccountUsage.SelectSql + " WHERE t.PersContractPersoID = @p0", r => new ts_DataTimeAccountUsage(connection, r), persContractPersoId));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataTimeAccountUsage GetNew()
        {
            return new ts_DataTimeAccountUsage(m_connection);
        }
    }
}
