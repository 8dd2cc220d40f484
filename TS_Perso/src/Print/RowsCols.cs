/*
 * Row and column groupings shown through the localized enum converter; values are explicit, the
 * person and date groupings start at 100 and Bonus sits at 1000.
 */
using System.ComponentModel;

namespace Jalbeno.Perso.Print
{
    [TypeConverter(typeof(Jalbeno.Perso.Localization.LocalizedEnumConverter))]
    public enum RowsCols
    {
        Department = 0,
        WorkArea = 1,
        Week = 2,
        Month = 3,

        MainGenre = 4,
        Genre = 5,
        Production = 6,
        CostUnitName = 7,

        CostUnitNo = 8,
        GuestEmployee = 9,

        Person = 100,
        Date = 101,
        DateCostUnitName = 102,
        DateCostUnitNo = 103,
        DateProduction=104,

        Bonus = 1000               // Platz für Boni
    }
}
