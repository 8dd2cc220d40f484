using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Core
{
    /// <summary>Checks absences against the casts and absences they overlap.</summary>
    public interface IPersStateService
    {
        /// <summary>A check object per absence that overlaps casts or other absences, with the messages and what saving it does.</summary>
        IList<ICheckObjects> GetAppointmentOverlappingsCheckObjects(IEnumerable<ts_DataPersStatus> psToCheck);
    }
}
