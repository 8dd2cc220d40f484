using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag
    {
        /// <summary>The day, each shift's times in the time format (with its type) and the note, one to a part between the separators, e.g. for a mail.</summary>
        public string ToString(string timeFormat, string separator)
        {
            var parts = new[] { Datum.ToString("d") }
                .Concat(GetWorkShifts().Where(s => s.Start != null && s.End != null)
                    .Select(s => s.Start.Value.ToString(timeFormat) + "-" + s.End.Value.ToString(timeFormat) + (s.AbsentShift == null ? string.Empty : " " + s.AbsentShift.Name)))
                .Concat(new[] { Bemerkung })
                .Where(p => !string.IsNullOrEmpty(p));
            return string.Join(separator, parts);
        }
    }
}
