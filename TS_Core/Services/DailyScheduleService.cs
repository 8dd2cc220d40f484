using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// The IDailyScheduleService registered by the program start. The line of an activity holds, separated
    /// by tabs: the date (when the schedule shows more than one day), the times, the activity type, the
    /// title, the stage and the cast ("Rossi F., Meier H.").
    /// </summary>
    public class DailyScheduleService : IDailyScheduleService
    {
        public string CreateDocument(ts_DataAuff activity, DailySchedulePlanConfiguration configuration)
        {
            string cast = activity.Cast.Where(c => c.Person != null).Select(c => c.Person).Distinct().JoinToString(", ", p => p.Nachname.Add(p.VornKurz, " ", "."));
            string[] fields =
            {
                configuration.Days > 1 ? activity.Datum.ToString("d") : null,
                activity.Start.ToString("HH:mm") + "-" + activity.End.ToString("HH:mm"),
                activity.AuffTyp == null ? string.Empty : activity.AuffTyp.Name,
                activity.Bemerkung,
                activity.Buehne == null ? string.Empty : activity.Buehne.Name,
                cast
            };
            return string.Join("\t", fields.Where(f => f != null));
        }
    }
}
