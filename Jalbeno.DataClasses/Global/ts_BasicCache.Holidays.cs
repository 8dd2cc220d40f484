/*
 * Adds holiday lookups to the shared basic-data cache. Holidays builds a per-day dictionary of
 * public holidays once, keeps it in m_collections and returns the same instance afterwards.
 * GetHoliday and IsHoliday look days up in it. GetSchoolHoliday instead searches the cached
 * holiday list for a school-holiday range containing the day.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Global
{
    public partial class ts_BasicCache
    {
        /// <summary>The public holidays by day (school holidays left out).</summary>
        public IDictionary<DateTime, ts_DataFeiertag> Holidays
        {
            get
            {
                // The lock covers both the check and the fill, so two threads cannot build the
                // dictionary twice.
                lock (m_collections)
                {
                    object holidays;
                    // Pairing the data kind with the dictionary type keeps this entry apart from
                    // other entries stored for Feiertage.
                    var key = new KeyValuePair<ts_BasicData, Type>(ts_BasicData.Feiertage, typeof(IDictionary<DateTime, ts_DataFeiertag>));
                    if (!m_collections.TryGetValue(key, out holidays))
                    {
                        // Time of day is dropped from Datum. When two holidays fall on one day,
                        // the first in list order wins.
                        holidays = GetData_C<ts_DataFeiertag_C>(ts_BasicData.Feiertage).Where(f => !f.IsSchoolHoliday)
                            .GroupBy(f => f.Datum.Date).ToDictionary(g => g.Key, g => g.First());
                        m_collections[key] = holidays;
                    }
                    return (IDictionary<DateTime, ts_DataFeiertag>)holidays;
                }
            }
        }

        /// <summary>The holiday of the day; null when it is none.</summary>
        public ts_DataFeiertag GetHoliday(DateTime day)
        {
            ts_DataFeiertag holiday;
            // Only the date of the argument counts.
            return Holidays.TryGetValue(day.Date, out holiday) ? holiday : null;
        }

        public bool IsHoliday(DateTime day)
        {
            return GetHoliday(day) != null;
        }

        /// <summary>The school holidays the day lies in; null for none.</summary>
        public ts_DataFeiertag GetSchoolHoliday(DateTime day)
        {
            // The range is inclusive at both ends, and a null Bis makes it the single day Datum.
            // Overlapping ranges give the first in list order.
            return GetData_C<ts_DataFeiertag_C>(ts_BasicData.Feiertage)
                .FirstOrDefault(f => f.IsSchoolHoliday && f.Datum.Date <= day.Date && day.Date <= (f.Bis ?? f.Datum).Date);
        }
    }
}
