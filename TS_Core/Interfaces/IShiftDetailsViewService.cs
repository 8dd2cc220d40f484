using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The dialogs of shifts of the duty roster: their details, the entry of absences, the returns after sickness and their health notes.</summary>
    public interface IShiftDetailsViewService
    {
        /// <summary>Shows the duty roster entry to be edited (within the loaded duty roster, if one is given); true when the user saved it.</summary>
        bool OpenShiftDetailsView(ts_DataDienstplanEintrag shift, IDutyRosterManager dutyRosterManager = null);

        /// <summary>Lets the user enter absences (as duty roster entries) of the person on the days; null when cancelled.</summary>
        IList<ts_DataDienstplanEintrag> OpenShiftAddAbsendDialog(ts_DataPersonal person, Zeitraum periodDays);

        IList<ts_DataDienstplanEintrag> OpenShiftAddAbsendDialog(ts_DataPersContract contract, Zeitraum periodDays);

        IList<ts_DataDienstplanEintrag> OpenShiftAddAbsendDialog(ts_DataPersContract contract, Zeitraum periodDays, IEnumerable<ts_DataAZTypen> types, string specialReportText);

        void OpenShiftAddAbsendDialog(Zeitraum possiblePeriod, Zeitraum selectedPeriod, IList<ts_DataPersContract> contracts);

        void CheckAndShowSickReturnDialog(DateTime date, bool forceOpen);

        IEnumerable<ts_DataDienstplanEintrag> LoadSickReturns(DateTime date, IList<ts_DataDienstplanArten> departments, bool onlyReturns);

        void PrintHealthMessage(ts_DataDienstplanEintrag entry);
    }
}
