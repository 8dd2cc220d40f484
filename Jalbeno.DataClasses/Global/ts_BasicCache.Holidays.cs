using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Global
{
    public partial class ts_BasicCache
    {
        /// <summary>The public holidays by their date.</summary>
        public IDictionary<DateTime, ts_DataFeiertag> Holidays
        {
            get
            {
                lock (m_collections)
                {
                    object holidays;
                    if (!m_collections.TryGetValue(ts_BasicData.Feiertage, out holidays))
                    {
                        holidays = new ts_DataFeiertag_C(ts_evt.aktConnection).ToDictionary(h => h.Datum.Date);
                        m_collections[ts_BasicData.Feiertage] = holidays;
                    }
                    return (IDictionary<DateTime, ts_DataFeiertag>)holidays;
                }
            }
        }

        /// <summary>The holiday of the day; null when it is none.</summary>
        public ts_DataFeiertag GetHoliday(DateTime day)
        {
            ts_DataFeiertag holiday;
            return Holidays.TryGetValue(day.Date, out holiday) ? holiday : null;
        }

        public bool IsHoliday(DateTime day)
        {
            return GetHoliday(day) != null;
        }
    }
}
