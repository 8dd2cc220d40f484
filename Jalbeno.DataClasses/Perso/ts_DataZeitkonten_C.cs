using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The time accounts, in their sort order; the static members find accounts of the session's cache by formula.</summary>
    public class ts_DataZeitkonten_C : List<ts_DataZeitkonten>
    {
        public ts_DataZeitkonten_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataZeitkonten.SelectSql + " ORDER BY t.Sort, t.Name", record => new ts_DataZeitkonten(connection, record)));
        }

        public ts_DataZeitkonten_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataZeitkonten.SelectSql + " WHERE t.ZeitKtoNr = @p0", record => new ts_DataZeitkonten(connection, record), primaryKey));
        }

        /// <summary>The first account of the cache with the formula; null when there is none.</summary>
        public static ts_DataZeitkonten GetTimeAccount(ts_DataZeitkonten.eFormula formula)
        {
            return ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.Zeitkonten).FirstOrDefault(a => a.Formula == formula);
        }

        /// <summary>The account of the free days.</summary>
        public static ts_DataZeitkonten GetFreeDay()
        {
            return GetTimeAccount(ts_DataZeitkonten.eFormula.FreiWochentag);
        }

        /// <summary>The leave account.</summary>
        public static ts_DataZeitkonten GetLeave()
        {
            return GetTimeAccount(ts_DataZeitkonten.eFormula.Urlaub);
        }

        /// <summary>The account of the sick days.</summary>
        public static ts_DataZeitkonten GetInvalid()
        {
            return GetTimeAccount(ts_DataZeitkonten.eFormula.Krankheit);
        }

        /// <summary>The account of the holidays.</summary>
        public static ts_DataZeitkonten GetBankHoliday()
        {
            return GetTimeAccount(ts_DataZeitkonten.eFormula.Feiertag);
        }

        /// <summary>The account of the days of the complete working time reduction (AK days).</summary>
        public static ts_DataZeitkonten GetAkDayBerlin()
        {
            return GetTimeAccount(ts_DataZeitkonten.eFormula.kompletteAK);
        }
    }
}
