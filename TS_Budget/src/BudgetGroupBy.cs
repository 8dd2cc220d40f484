/*
 * Enumerates the groupings a budget report can use, with LocalizedEnumConverter handling display
 * conversion.
 */
using System.ComponentModel;

namespace Jalbeno.Budget
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum BudgetGroupBy
    {
        Month,
        ProductionSortByFirstPerformance,
        ProductionSortByTitel,
        Stage,
        PriceGroup
    }
}
