using System.Collections.Generic;

namespace Jalbeno.DataClasses.Tours
{
    /// <summary>All statuses of tours, in the order of the validation.</summary>
    public class ts_DataTourStatus_C : List<ts_DataTourStatus>
    {
        public ts_DataTourStatus_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataTourStatus.SelectSql + " ORDER BY t.Sort, t.TourStatusID", record => new ts_DataTourStatus(connection, record)));
        }
    }
}
