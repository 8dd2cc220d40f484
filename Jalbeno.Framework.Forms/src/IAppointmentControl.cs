using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Forms
{
    /// <summary>A control showing appointments that the user may edit.</summary>
    public interface IAppointmentControl
    {
        bool AllowEdit { get; set; }

        IList<DateTime> SelectedDates { get; }
    }
}
