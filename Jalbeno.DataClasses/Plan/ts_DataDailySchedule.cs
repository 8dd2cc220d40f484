using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>
    /// One row of the table DailySchedule: a daily schedule (the plan of a day's activities that other
    /// programs edit through the IPC server) with its settings; OwnerGroups holds the names of its
    /// owner groups separated by ";".
    /// </summary>
    public class ts_DataDailySchedule : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.DailyScheduleID, t.Name, t.OwnerGroups, t.LastModified, t.UserModified FROM DailySchedule t";

        internal ts_DataDailySchedule(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DailyScheduleID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            DailyScheduleSettings = new DailyScheduleSettings
            {
                OwnerGroups = Field<string>(record, 2).Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries).ToList()
            };
        }

        public override int Value
        {
            get { return DailyScheduleID; }
        }

        public int DailyScheduleID { get; private set; }

        public string Name { get; private set; }

        public DailyScheduleSettings DailyScheduleSettings { get; private set; }
    }
}
