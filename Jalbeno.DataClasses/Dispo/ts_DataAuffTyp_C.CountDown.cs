using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuffTyp_C
    {
        /// <summary>The activity types, only the public ones with onlyPublic.</summary>
        public ts_DataAuffTyp_C(TsDBA connection, bool onlyPublic)
            : this(connection)
        {
            if (onlyPublic)
                RemoveAll(t => !t.IsPublic);
        }

        /// <summary>The type of the daily tasks' activities (the first of the category).</summary>
        public static ts_DataAuffTyp GetDailyTaskActivityType()
        {
            return ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityCategory).FirstOrDefault(t => t.Category == ts_Category.Tagesaufgabe);
        }
    }
}
