using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The dialogs of shifts of the duty roster.</summary>
    public interface IShiftDetailsViewService
    {
        /// <summary>Lets the user enter absences (as duty roster entries) of the person on the days; null when cancelled.</summary>
        IList<ts_DataDienstplanEintrag> OpenShiftAddAbsendDialog(ts_DataPersonal person, Zeitraum periodDays);

        /// <summary>Shows the duty roster entry to be edited; true when the user saved it.</summary>
        bool OpenShiftDetailsView(ts_DataDienstplanEintrag shift);
    }
}
