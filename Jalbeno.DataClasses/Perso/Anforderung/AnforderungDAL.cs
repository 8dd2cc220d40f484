/*
 * Builds one Anforderung per task of the period's activities that are not cancelled, and counts
 * the cast entries that are linked to each task and not cancelled.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso.Anforderung
{
    /// <summary>Reads the staff demands of activities.</summary>
    public static class AnforderungDAL
    {
        /// <summary>The demands (tasks) of the activities of the period in the work groups of the department, with the number of staff cast for each.</summary>
        public static ICollection<Anforderung> LoadAuffuehrungsanforderungen(Zeitraum period, ts_DataDienstplanArten department)
        {
            TsDBA connection = ts_evt.aktConnection;
            var activities = new ts_DataAuff_C(connection, new ActivityFilter(period) { WithCanceled = false }).ToDictionary(a => a.AuffNr);
            // With no department, every work group in the basic data cache counts; otherwise only
            // the department's groups count, and the next line drops the tasks of other groups.
            var groups = (department == null ? ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(ts_BasicData.ABGruppe) : new ts_DataABGruppe_C(connection, department)).ToDictionary(g => g.ABGruppeID);
            var tasks = new ts_DataAuffTechAufgabe_C(connection, activities.Values).Where(t => groups.ContainsKey(t.ABGruppeID)).ToList();
            // Cast entries without a task or marked cancelled are left out. A lookup gives an
            // empty group for a task that has no entries, so IstZahl is 0 there. Example: a task
            // with EmployeeCount 3 and two remaining entries yields SollZahl 3 and IstZahl 2.
            var cast = new ts_DataBesetzungData_C(connection, new CastFilter(activities.Values)).Where(c => c.TaskId != null && !c.IsCanceled).ToLookup(c => c.TaskId.Value);
            return tasks.Select(t => new Anforderung
            {
                Gruppe = groups[t.ABGruppeID],
                Datum = activities[t.AuffNr].Datum.Date,
                Von = activities[t.AuffNr].Start,
                Bis = activities[t.AuffNr].End,
                SollZahl = t.EmployeeCount,
                IstZahl = cast[t.AuffTechAufgabeID].Count()
            }).ToList();
        }
    }
}
