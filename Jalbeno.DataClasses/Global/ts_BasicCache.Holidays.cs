using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Global
{
    public partial class ts_BasicCache
    {
        /// <summary>The public holidays by day (school holidays left out).</summary>
        public Dictionary<DateTime, ts_DataFeiertag> Holidays
        {
            get
            {
                return GetData_C<ts_DataFeiertag_C>(ts_BasicData.Feiertag).Where(f => !f.IsSchoolHoliday)
                    .GroupBy(f => f.Datum.Date).ToDictionary(g => g.Key, g => g.First());
            }
        }

        /// <summary>The school holidays the day lies in; null for none.</summary>
        public ts_DataFeiertag GetSchoolHoliday(DateTime day)
        {
            return GetData_C<ts_DataFeiertag_C>(ts_BasicData.Feiertag)
                .FirstOrDefault(f => f.IsSchoolHoliday && f.Datum.Date <= day.Date && day.Date <= (f.Bis ?? f.Datum).Date);
        }
    }
}
