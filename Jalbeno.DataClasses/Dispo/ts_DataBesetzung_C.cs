/*
 * Loads the cast entries (ts_DataBesetzung) that a print filter selects with one query, ordered by
 * activity and then position; each filter setting adds one condition.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The cast entries a cast print filter selects, ordered by activity and position.</summary>
    public class ts_DataBesetzung_C : List<ts_DataBesetzung>
    {
        public ts_DataBesetzung_C(TsDBA connection, CastPrintFilter filter)
        {
            SqlWhere where = new SqlWhere();
            if (filter.Activity != null)
            {
                where.Add("t.AuffNr = {0}", filter.Activity.AuffNr);
            }
            if (filter.Activities != null)
            {
                where.AddIn("t.AuffNr", filter.Activities.Select(a => a.AuffNr));
            }
            // The status is compared by its int value.
            if (filter.CastStatus != null)
            {
                where.Add("t.CastStatusID = {0}", (int)filter.CastStatus.Value);
            }
            // Unless WithLooked is set, locked entries (Gesperrt) are left out.
            if (!filter.WithLooked)
            {
                where.Add("t.Gesperrt = {0}", false);
            }
            // Covers are left out unless WithCover is set.
            if (!filter.WithCover)
            {
                where.Add("t.IsCover = {0}", false);
            }
            AddRange(connection.Load(ts_DataBesetzung.SelectSql + where + " ORDER BY t.AuffNr, t.Pos", record => new ts_DataBesetzung(connection, record), where.Values));
        }
    }
}
