using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The bonuses of a contract (none for a number below 1: a collection to make new bonuses with).</summary>
    public class ts_DataContractBonus_C : List<ts_DataContractBonus>
    {
        private readonly TsDBA m_connection;

        public ts_DataContractBonus_C(TsDBA connection, int contractId)
        {
            m_connection = connection;
            if (contractId > 0)
                AddRange(connection.Load(ts_DataContractBonus.SelectSql + " WHERE t.ContractID = @p0", r => new ts_DataContractBonus(connection, r), contractId));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataContractBonus GetNew()
        {
            return new ts_DataContractBonus(m_connection);
        }
    }
}
