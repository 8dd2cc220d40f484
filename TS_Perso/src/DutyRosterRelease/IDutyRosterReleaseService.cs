using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.DutyRosterRelease
{
    /// <summary>
    /// Reads and changes the release status of a department's duty-roster period for the current
    /// user.
    /// </summary>
    public interface IDutyRosterReleaseService
    {
        /// <summary>
        /// Gibt die für den aktuellen Benutzer verfügbaren Status-Werte zurück.
        /// </summary>
        /// <param name="department">Die zur ermittelnden Abteilung.</param>
        /// <param name="currentStatus">Der aktuelle Status der Zeitperiode.</param>
        /// <returns>Eine Kollektion der erlaubten Status-Werte.</returns>
        IEnumerable<ts_DataDutyRosterPeriodStatus> GetAvailableStatusForCurrentUser(ts_DataDienstplanArten department, ts_DataDutyRosterPeriodStatus currentStatus);

        /// <summary>
        /// Setzt den Dienstplan-Status auf den angegebenen Wert.
        /// </summary>
        /// <param name="department">Die Abteilung des Status.</param>
        /// <param name="period">Der Zeitraum des Status.</param>
        /// <param name="status">Der neue Status.</param>
        /// <param name="expectedCurrentStatus">Der erwartete Status.</param>
        /// <returns>
        /// <para>Ein OperationResult-Objekt zur Beschreibung, ob die Operation erfolgreich war oder nicht.</para>
        /// <para>Wenn der vorhergige Status nicht der erwartete ist, wird das Ergebnis false mit ReasonCode=IncorrectPeriodState geliefert.</para>
        /// </returns>
        /// <exception cref="PersoException">Wird geworfen wenn der vorhergige Status nicht der erwartete ist.</exception>
        OperationResult SetPeriodStatus(ts_DataDienstplanArten department, Zeitraum period, ts_DataDutyRosterPeriodStatus status, IList<ts_DataDutyRosterPeriodStatus> expectedCurrentStatus);
    }
}
