/*
 * Collects budget figures for productions: each ProductionBG wraps one production and sums its
 * per-production cost and income entries, plus the cast fees assigned to it. The static
 * GetProductionBG builds one wrapper per production, keyed by SNr. It then fetches cast fees for
 * the period through CastFeeManager and hands each wrapper the fee items whose role points to its
 * SNr.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Dispo.Cast;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

#endregion

namespace Jalbeno.Budget
{
    public class ProductionBG
    {
        private readonly ts_DataStueck m_production;
        /// <summary>
        /// Left null until read or set; the getter creates it on demand.
        /// </summary>
        private List<FeeProductionItems> m_feeProductionItems;

        public ProductionBG([NotNull] ts_DataStueck production)
        {
            Requires.NotNull(production, "production");
            m_production = production;
        }

        [NotNull]
        public ts_DataStueck Production
        {
            get { return m_production; }
        }

        [NotNull]
        public List<FeeProductionItems> FeeProductionItems
        {
            get
            {
                // An unset list becomes an empty list that is stored, so items added through the
                // getter persist.
                if (m_feeProductionItems == null)
                {
                    m_feeProductionItems = new List<FeeProductionItems>(0);
                }
                return m_feeProductionItems;
            }
            set { m_feeProductionItems = value; }
        }

        [NotNull]
        public double ProductionCosts
        {
            get
            {
                // Only entries flagged as Cost and charged per production count; per-performance
                // entries and income are ignored, and no matches give 0.
                return Production.Costs.Where(n => n.Cost.CostOrIncome == CostIncome.Cost && n.Cost.ProPerformance == CostsPer.Production).Sum(
                    n => n.CostValue);
            }
        }

        [NotNull]
        public double ProductionIncome
        {
            get
            {
                // Mirrors ProductionCosts but keeps the Income entries.
                return Production.Costs.Where(n => n.Cost.CostOrIncome == CostIncome.Income && n.Cost.ProPerformance == CostsPer.Production).
                    Sum(n => n.CostValue);
            }
        }

        /// <summary>
        /// Income is not subtracted, so a production with no fee items reports exactly
        /// ProductionCosts.
        /// </summary>
        public double TotalCosts
        {
            // Fees + ProductionCosts
            get { return FeeProductionItems.Sum(n => n.Fee) + ProductionCosts; }
        }

        public static IDictionary<int, ProductionBG> GetProductionBG(Zeitraum period)
        {
            // Loads the productions for the period from the active connection before building the
            // wrappers.
            return GetProductionBG(period, new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Period = period }));
        }

        public static IDictionary<int, ProductionBG> GetProductionBG(Zeitraum period, [NotNull] IList<ts_DataStueck> productions)
        {
            Requires.NotNull(productions, "productions");
            // The period must fall within the base date period.
            Requires.IsInRangeOfBaseDatePeriod(period, "period");

            // Two productions with the same SNr make ToDictionary throw.
            var productionsDictionary = productions.ToDictionary(n => n.SNr, n => new ProductionBG(n));

            var castFeeManager = new CastFeeManager(period, ts_Module.Disposition)
                                     {
                                         ContractTypeTypesFilter = new[]
                                                                   {
                                                                       ts_DataPersContractType.ts_VArt.Cast
                                                                   },
                                         ProductionsFilter = productions,
                                         AddChargesItems = true
                                     };

            // Fee items without a role are dropped, and the rest are grouped by the production SNr
            // of their role.
            foreach (var productionFeeItemsGroup in castFeeManager.GetProductionFees().Where(n => n.ContractRole.Role != null).GroupBy(n => n.ContractRole.Role.Snr))
            {
                // Productions with no fee group keep their empty list.
                productionsDictionary[productionFeeItemsGroup.Key].FeeProductionItems = productionFeeItemsGroup.ToList();
            }

            return productionsDictionary;
        }
    }
}
