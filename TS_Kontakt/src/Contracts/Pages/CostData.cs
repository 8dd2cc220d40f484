/*
 * Wraps a production cost record so a page can show and edit it, with every read taken straight
 * from the wrapped ts_DataCostProduction.
 */
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    internal class CostData
    {
        private readonly ts_DataCostProduction m_costProduction;

        public CostData(ts_DataCostProduction costProduction)
        {
            m_costProduction = costProduction;
        }

        public ts_DataPersContractRolle RoleContract
        {
            get { return m_costProduction.RoleContract; } 
        }

        public float CostValue
        {
            get { return m_costProduction.CostValue; } 
            // Writes go through to the wrapped record, so an edit here changes the same object
            // that CostProduction returns.
            set { m_costProduction.CostValue = value; } 
        }

        public ts_DataCostType CostType
        {
            get { return m_costProduction.Cost; } 
        }

        public ts_DataCostProduction CostProduction
        {
            get { return m_costProduction; } 
        }
    }
}
