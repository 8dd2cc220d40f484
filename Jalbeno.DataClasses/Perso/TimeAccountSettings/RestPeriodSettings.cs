using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the bonus for short rests between the shifts of a day.</summary>
    public class RestPeriodSettings
    {
        public RestPeriodSettings()
        {
            RestPeriods = new List<RestPeriod>();
        }

        public List<RestPeriod> RestPeriods { get; set; }
    }
}
