using System;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.TimeAccountSettings
{
    /// <summary>The public holidays of the basic data cache.</summary>
    public class HolidayRepository : IHolidayRepository
    {
        public bool IsHoliday(DateTime date)
        {
            return ts_evt.BasicCache.IsHoliday(date);
        }
    }
}
