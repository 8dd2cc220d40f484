namespace Jalbeno.Framework.Tools
{
    /// <summary>Text helpers.</summary>
    public static partial class ts_String
    {
        /// <summary>
        /// Completes a time of day while it is typed: a first hour digit above 2 gets a leading
        /// zero ("8" gives "08"), a first minute digit above 5 too ("12:7" gives "12:07"); with
        /// autoCompleteMinutes complete hours get ":00" ("12" gives "12:00", "8" gives "08:00").
        /// </summary>
        public static string ExtendInputTime(string time, bool autoCompleteMinutes)
        {
            if (time.Length == 1 && char.IsDigit(time[0]) && time[0] > '2')
                time = "0" + time;
            else if (time.Length == 4 && time[2] == ':' && char.IsDigit(time[3]) && time[3] > '5')
                time = time.Substring(0, 3) + "0" + time[3];
            if (autoCompleteMinutes && time.Length == 2 && char.IsDigit(time[0]) && char.IsDigit(time[1]))
                time += ":00";
            return time;
        }
    }
}
