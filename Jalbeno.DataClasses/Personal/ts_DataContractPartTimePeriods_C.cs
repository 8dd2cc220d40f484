using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The part time periods of a work area of a contract (none for a number below 1: a collection to make new ones with).</summary>
    public class ts_DataContractPartTimePeriods_C : List<ts_DataContractPartTimePeriods>
    {
        private readonly TsDBA m_connection;

        public ts_DataContractPartTimePeriods_C(TsDBA connection, int persContractPersoId)
        {
            m_connection = connection;
            if (persContractPersoId > 0)
                AddRange(connection.Load(ts_DataContractPartTimePeriods.SelectSql + " WHERE t.PersContractPersoId = @p0 ORDER BY t.Start", r => new ts_DataContractPartTimePeriods(connection, r), persContractPersoId));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataContractPartTimePeriods GetNew()
        {
            return new ts_DataContractPartTimePeriods(m_connection);
        }
    }
}
