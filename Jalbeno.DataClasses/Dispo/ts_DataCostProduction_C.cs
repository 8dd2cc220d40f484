using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The costs planned for a production, or those of the fees of a contract (none for a number below 1: a collection to make new costs with).</summary>
    public class ts_DataCostProduction_C : List<ts_DataCostProduction>
    {
        private readonly TsDBA m_connection;

        public ts_DataCostProduction_C(TsDBA connection, int productionId)
        {
            m_connection = connection;
            if (productionId > 0)
                AddRange(connection.Load(ts_DataCostProduction.SelectSql + " WHERE t.SNr = @p0", r => new ts_DataCostProduction(connection, r), productionId));
        }

        public ts_DataCostProduction_C(TsDBA connection, ts_DataStueck production)
            : this(connection, production == null ? 0 : production.SNr)
        {
        }

        public ts_DataCostProduction_C(TsDBA connection, ts_DataPersContract contract)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataCostProduction.SelectSql + " WHERE t.ContractRolleId IN (SELECT r.ContractRolleId FROM PersContractRolle r WHERE r.ContractID = @p0)",
                r => new ts_DataCostProduction(connection, r), contract.VertragsNr));
        }

        /// <summary>The right of the user on the costs of productions (the area Budget).</summary>
        public static Security.ts_enumRight GetPermission()
        {
            return Security.ts_Security.GetPermission(Security.ts_DataUserGruppe.ts_Berechtigungsbereich.Budget);
        }

        /// <summary>A new cost (not yet stored).</summary>
        public ts_DataCostProduction GetNew()
        {
            return new ts_DataCostProduction(m_connection);
        }
    }
}
