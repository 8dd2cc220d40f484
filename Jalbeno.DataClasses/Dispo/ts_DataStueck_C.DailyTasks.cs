using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataStueck_C
    {
        /// <summary>The production that holds the daily tasks of the staff (global setting Dispo/DailyTaskProduction), null when none is set.</summary>
        public static ts_DataStueck GetDailyTaskProduction()
        {
            int snr = ts_DataSetting_C.GetGlobalSetting("Dispo", "DailyTaskProduction", 0);
            return snr == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataStueck_C, ts_DataStueck>(snr);
        }
    }
}
