/*
 * Builds the tour query from the filter's group-to-status pairs, then maps every row using status
 * and group lists loaded once for all rows.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Tours
{
    /// <summary>The tours a tour filter selects, by start date.</summary>
    public partial class ts_DataTour_C : List<ts_DataTour>
    {
        public ts_DataTour_C(TsDBA connection, TourFilter filter)
        {
            SqlWhere where = new SqlWhere();
            // Null means no restriction, and an empty set yields "1 = 0", so no tours. Otherwise
            // each pair adds "(group IN … AND status IN …)", joined by OR.
            if (filter.OwnerStatus != null)
            {
                where.AddRaw(filter.OwnerStatus.Count == 0 ? "1 = 0" : string.Join(" OR ", filter.OwnerStatus.Select(o =>
                    "(t.GruppeID IN " + where.In(new[] { o.Key.GruppeID }) + " AND t.TourStatusID IN " + where.In(o.Value.Select(s => s.TourStatusID)) + ")")));
            }
            ts_DataTourStatus_C status = new ts_DataTourStatus_C(connection);
            ts_DataGroup_C groups = new ts_DataGroup_C(connection);
            AddRange(connection.Load(ts_DataTour.SelectSql + where + " ORDER BY t.StartDate, t.TourID", record => new ts_DataTour(connection, record, status, groups), where.Values));
        }
    }
}
