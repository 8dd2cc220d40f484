using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The contract statuses, ordered by name.</summary>
    public class ts_DataPersContractStatus_C : List<ts_DataPersContractStatus>
    {
        public ts_DataPersContractStatus_C(TsDBA connection)
            : this(connection, true)
        {
        }

        /// <summary>The statuses; without <paramref name="withNoStatus"/> those of the kind NoStatus are left out.</summary>
        public ts_DataPersContractStatus_C(TsDBA connection, bool withNoStatus)
        {
            string where = withNoStatus ? string.Empty : " WHERE t.StatusTyp <> @p0";
            AddRange(connection.Load(ts_DataPersContractStatus.SelectSql + where + " ORDER BY t.Name",
                record => new ts_DataPersContractStatus(connection, record), (int)ts_DataPersContractStatus.ContractStatusTyp.NoStatus));
        }

        /// <summary>The first status of the kind, null when there is none.</summary>
        public static ts_DataPersContractStatus GetStatusByType(ts_DataPersContractStatus.ContractStatusTyp statusTyp)
        {
            return ts_evt.BasicCache.GetData_C<ts_DataPersContractStatus_C>(ts_BasicData.StatusProj).FirstOrDefault(s => s.StatusTyp == statusTyp);
        }
    }
}
