/*
 * Adds the person, group, task and cancellation settings of a CastFilter to a cast query, and
 * creates new entries inside the collection. Also counts, for each person, the activities they are
 * cast in within a period. The counting loads casts and activities through the global connection
 * and matches them in memory.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungData_C
    {
        private static void AddPersoConditions(SqlWhere where, CastFilter filter)
        {
            // Person and Persons are merged and deduplicated, and the condition is added when
            // either one is set.
            var persons = new List<int>();
            if (filter.Person != null)
                persons.Add(filter.Person.PersNr);
            if (filter.Persons != null)
                persons.AddRange(filter.Persons.Where(p => p != null).Select(p => p.PersNr));
            if (filter.Person != null || filter.Persons != null)
                where.AddIn("t.PersNr", persons.Distinct());
            var groups = new List<int>();
            if (filter.Group != null)
                groups.Add(filter.Group.GruppeID);
            if (filter.Groups != null)
                groups.AddRange(filter.Groups.Where(g => g != null).Select(g => g.GruppeID));
            // An entry matches through its role's group or through a task of an activity of the
            // group.
            if (filter.Group != null || filter.Groups != null)
                where.AddRaw("t.RolleId IN (SELECT r.Rolleid FROM BesetzungStd r WHERE r.GruppeID IN " + where.In(groups.Distinct()) + ") OR t.TaskId IN (SELECT k.AuffTechAufgabeID FROM AuffTechAufgabe k JOIN Auff a ON a.AuffNr = k.AuffNr WHERE a.GruppeID IN " + where.In(groups.Distinct()) + ")");
            if (filter.Tasks != null)
                where.AddIn("t.TaskId", filter.Tasks.Select(t => t.AuffTechAufgabeID));
            // The With flags are false by default, so canceled entries, covers and entries in
            // canceled activities are left out.
            if (!filter.WithCanceledCast)
                where.Add("t.IsCanceled = {0}", false);
            if (!filter.WithCover)
                where.Add("t.IsCover = {0}", false);
            if (!filter.WithCanceledActivities)
                where.Add("t.AuffNr NOT IN (SELECT a.AuffNr FROM Auff a WHERE a.Status = {0})", (int)ts_AuffStatus.Abgesagt);
        }

        /// <summary>A new cast entry (saved with its Save); it is added to the collection.</summary>
        public ts_DataBesetzungData GetNew()
        {
            // The entry is added before it is saved, so the collection can hold entries with
            // CastId 0.
            var cast = new ts_DataBesetzungData(m_connection);
            Add(cast);
            return cast;
        }

        /// <summary>The number of activities (of the count type) in the period each person is cast in, in roles of the groups.</summary>
        public static IList<KeyValuePair<int, int>> GetCountOfScheduledActivities(IEnumerable<ts_DataPersonal> persons, Zeitraum period, Formulas.Formulas.ShiftEntryFormulas.CastCountType countType, IEnumerable<ts_DataGroup> groups, ts_DataDienstplanArten department)
        {
            TsDBA connection = Global.ts_evt.aktConnection;
            // persons and groups must not be null, because ToList throws an ArgumentNullException
            // on null.
            var casts = new ts_DataBesetzungData_C(connection, new CastFilter { Period = period, Persons = persons.ToList(), Groups = groups.ToList() });
            // All activities of the period are loaded and then filtered by count type in memory.
            var activities = new ts_DataAuff_C(connection, new ActivityFilter(period))
                .Where(a => Formulas.BalancePeroidCastFormula.Counts(a, countType)).Select(a => a.AuffNr).ToHashSet();
            // Each activity is counted once per person: cast in two roles of activity 100 and one
            // of 101 gives a count of 2. Persons with no matching casts are missing from the
            // result, not listed with 0.
            return casts.Where(c => activities.Contains(c.AuffNr)).GroupBy(c => c.PersNr)
                .Select(g => new KeyValuePair<int, int>(g.Key, g.Select(c => c.AuffNr).Distinct().Count())).ToList();
        }
    }
}
