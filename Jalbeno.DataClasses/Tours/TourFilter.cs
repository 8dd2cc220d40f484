using System.Collections.Generic;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Tours
{
    /// <summary>Selects tours for ts_DataTour_C: with OwnerStatus only the tours of its owner groups that are in one of the group's statuses.</summary>
    public class TourFilter
    {
        public Dictionary<ts_DataGroup, List<ts_DataTourStatus>> OwnerStatus { get; set; }
    }
}
