using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Global
{
    public partial class ts_BasicCache
    {
        /// <summary>The cached row of the kind whose key is the number of the enumeration value; null when there is none.</summary>
        public T GetDataByPK<T>(ts_BasicData data, Enum primaryKey) where T : ts_DataClass
        {
            return GetDataByPK<T>(data, Convert.ToInt32(primaryKey));
        }

        /// <summary>The cached rows of the kind with the primary keys.</summary>
        public List<T> GetDataByPK<T>(ts_BasicData data, IEnumerable<int> primaryKeys) where T : ts_DataClass
        {
            return GetDataForPks<T>(data, primaryKeys).ToList();
        }

        /// <summary>The calendar day of the date (its sales tax rates).</summary>
        public ts_CalenderDay GetCalenderDay(DateTime date)
        {
            return new ts_CalenderDay(ts_evt.aktConnection, date);
        }

        /// <summary>The first time account with the formula; null when there is none.</summary>
        public ts_DataZeitkonten GetTimeAccountByformula(ts_DataZeitkonten.eFormula formula)
        {
            return ts_DataZeitkonten_C.GetTimeAccount(formula);
        }
    }
}
