using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.Commands;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Tours;

namespace Jalbeno.Dispo.Tours
{
    /// <summary>What the user does with a tour: open its details, move it on in the validation.</summary>
    public class TourManager
    {
        private readonly ICommandService m_commandService;

        public TourManager(ICommandService commandService)
        {
            m_commandService = commandService;
        }

        /// <summary>Opens the tour details view (the disposition's command "jalbeno.dispo.showtourdetailsview") for the tour.</summary>
        public void ShowTourDetails(ts_DataTour tour)
        {
            m_commandService.Execute("jalbeno.dispo.showtourdetailsview", new Dictionary<string, string> { { "tourid", tour.TourID.ToString(CultureInfo.InvariantCulture) } });
        }

        /// <summary>Moves the tour to the status that follows its own by Sort and saves it; a tour in the last status stays.</summary>
        public void SetNextStatus(ts_DataTour tour)
        {
            ts_DataTourStatus next = new ts_DataTourStatus_C(ts_evt.aktConnection).FirstOrDefault(s => s.Sort > tour.Status.Sort);
            if (next == null)
            {
                return;
            }
            tour.Status = next;
            tour.Save();
        }
    }
}
