/*
 * Turns the personnel-related settings of an ActivityFilter into conditions on the activity table
 * t. Each condition is added to the given SqlWhere only when its setting is present.
 */
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuff_C
    {
        private static void AddPersoConditions(SqlWhere where, ActivityFilter filter)
        {
            // Departments without a GruppeID are dropped from the list.
            if (filter.Departments != null)
                where.AddIn("t.GruppeID", filter.Departments.Where(d => d.GruppeID != null).Select(d => d.GruppeID.Value));
            // A department without a GruppeID is compared with 0.
            if (filter.Department != null)
                where.Add("t.GruppeID = {0}", filter.Department.GruppeID ?? 0);
            if (filter.NoCountDowns)
                where.Add("t.AuffTNr NOT IN (SELECT y.AuffTNr FROM AuffTyp y WHERE y.IsCountDownTyp = {0})", true);
            if (filter.Genre != null && filter.Genre.Any())
                where.AddRaw("t.Snr IN (SELECT s.SNr FROM Stueck s WHERE s.TypID IN " + where.In(filter.Genre.Select(g => g.Value)) + ")");
            if (filter.Persons != null)
                where.AddRaw("t.AuffNr IN (SELECT b.AuffNr FROM Besetzung b WHERE b.PersNr IN " + where.In(filter.Persons.Where(p => p != null).Select(p => (object)p.PersNr)) + ")");
            // Parses a comma-separated list with the invariant culture. An empty or non-numeric
            // entry makes int.Parse throw a FormatException, so "12, 15" works but "12,,15" does
            // not.
            if (!string.IsNullOrEmpty(filter.ExcludeActivityIds))
                where.AddRaw("t.AuffNr NOT IN " + where.In(filter.ExcludeActivityIds.Split(',').Select(id => (object)int.Parse(id.Trim(), System.Globalization.CultureInfo.InvariantCulture))));
            // ts_AuffLayer.NONE means no layer condition is added.
            if (filter.Layer != ts_AuffLayer.NONE)
                where.Add("t.Layer = {0}", (int)filter.Layer);
        }
    }
}
