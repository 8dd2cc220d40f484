/*
 * Loads the change-history entries that a history view's settings select for one user, in a single
 * query. Each setting either adds a condition to a SqlWhere or adds nothing, so with every Show
 * flag on and no period, source or type set, only the change-kind list restricts the rows. The
 * where text goes after ts_DataActivityHistory.SelectSql, and its collected values go along as the
 * query's parameters. Each record becomes a ts_DataActivityHistory that is added to this list.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo.History
{
    /// <summary>The entries of the change history the settings select for the user, the latest change first.</summary>
    public class ts_DataActivityHistory_C : List<ts_DataActivityHistory>
    {
        public ts_DataActivityHistory_C(TsDBA connection, HistoryViewSettings settings, ts_DataUser user)
        {
            SqlWhere where = new SqlWhere();
            // The change kinds to keep, as their int values: each Show flag adds one, so with all
            // three set the IN list holds New, Changed and Deleted.
            List<ts_DataActivityHistory.ts_ChangeType> kinds = new List<ts_DataActivityHistory.ts_ChangeType>();
            if (settings.ShowNew) kinds.Add(ts_DataActivityHistory.ts_ChangeType.New);
            if (settings.ShowChanged) kinds.Add(ts_DataActivityHistory.ts_ChangeType.Changed);
            if (settings.ShowDeleted) kinds.Add(ts_DataActivityHistory.ts_ChangeType.Deleted);
            where.AddIn("t.ChangeType", kinds.Select(k => (int)k));
            // Without ShowOld, entries the user has already confirmed are left out; a confirmation
            // is a LogConfirmation row under the user's name.
            if (!settings.ShowOld)
            {
                where.Add("t.HistoryID NOT IN (SELECT c.HistoryID FROM LogConfirmation c WHERE c.UserName = {0})", user.UserName);
            }
            // Without ShowOwn, the user's own changes are dropped. The IS NULL test keeps entries
            // with no modifying user, because in SQL a <> comparison with NULL is never true.
            if (!settings.ShowOwn)
            {
                where.Add("(t.UserModified IS NULL OR t.UserModified <> {0})", user.UserName);
            }
            if (!settings.ShowIrrelevant)
            {
                where.Add("t.Irrelevant = {0}", false);
            }
            if (settings.Source != null)
            {
                where.Add("t.Tab = {0}", (int)settings.Source.Value);
            }
            // Start bounds are cut to midnight with .Date, so the start day counts from its
            // beginning. The end bounds use a strict < against ts_DataClass.DayAfter of the end
            // value.
            if (settings.ActivityPeriodStart != null) where.Add("t.Datum >= {0}", settings.ActivityPeriodStart.Value.Date);
            if (settings.ActivityPeriodEnd != null) where.Add("t.Datum < {0}", ts_DataClass.DayAfter(settings.ActivityPeriodEnd.Value));
            if (settings.ChangePeriodStart != null) where.Add("t.LastModified >= {0}", settings.ChangePeriodStart.Value.Date);
            if (settings.ChangePeriodEnd != null) where.Add("t.LastModified < {0}", ts_DataClass.DayAfter(settings.ChangePeriodEnd.Value));
            // A null list, or one containing "all", means no type filter. Otherwise the names are
            // matched against all activity types loaded from the connection, and their AuffTNr
            // numbers form the IN list.
            if (settings.ActivityTypes != null && !settings.ActivityTypes.Contains("all"))
            {
                where.AddIn("t.AuffTNr", new ts_DataAuffTyp_C(connection).Where(c => settings.ActivityTypes.Contains(c.Name)).Select(c => c.AuffTNr));
            }
            // HistoryID DESC breaks ties between entries with the same LastModified, so the order
            // is fixed.
            AddRange(connection.Load(ts_DataActivityHistory.SelectSql + where + " ORDER BY t.LastModified DESC, t.HistoryID DESC", record => new ts_DataActivityHistory(connection, record), where.Values));
        }
    }
}
