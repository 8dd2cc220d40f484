/*
 * Adds the budget settings of a CastFilter to a cast query: entries in activities of the chosen
 * productions, and entries whose role has one of the chosen role types.
 */
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungData_C
    {
        private static void AddBudgetConditions(CastFilter filter, SqlWhere where)
        {
            if (filter.Productions != null)
                where.AddRaw("t.AuffNr IN (SELECT a.AuffNr FROM Auff a WHERE a.Snr IN " + where.In(filter.Productions.Select(p => p.SNr)) + ")");
            if (filter.RoleType != null && filter.RoleType.Any())
                where.AddRaw("t.RolleId IN (SELECT r.Rolleid FROM BesetzungStd r WHERE r.RolleLtgID IN " + where.In(filter.RoleType.Select(c => c.RollenLtgID)) + ")");
        }
    }
}
