/*
 * Counts free days in the billing period using settings rules and books the shortfall against a
 * monthly target. Each day in the period gets the DayCountValue of the first rule that matches it.
 * The monthly sum is set to settings.FreeDays minus the total of those values when that total
 * falls short.
 */
using System;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.DataModel;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport
{
    /// <summary>
    /// R
    /// </summary>
    public class RapportFormelFreeDaysInMonth : RapportFormeln
    {
        // Constructor
        public RapportFormelFreeDaysInMonth(ts_DataZeitkonten account, Zeitraum period, YearMonth abrYearMonth, ts_DataPersContract contract, IDataDienstplanEintrag[] daten)
            : base(account, period, abrYearMonth, contract, daten)
        { }

        #region Overrides
        public override void ComputeZulagen()
        {
            TimeAccountSettings.CastFreeDaysSettings settings = m_zeitkonto.Settings as TimeAccountSettings.CastFreeDaysSettings;

            if (settings == null)
                return;

            if (settings.FreeDaysInMonthRules.Count == 0)
                return;

            double modifiedfreeDays = 0;

            for (int i = 0; i < m_ZulageProTag.Length; i++)
            {
                DateTime date = m_Zeitraum.Start.AddDays(i);
                if (!m_AbrZeitraum.ContainsDate(date, false)) // Nicht im Abrechnungszeitraum -> Skip
                    continue;

                // Hole Shifts für Nachricht - wird verwendet für einfache Evaluation, ob "Nur Dienste mit diesem AufTyp zählen"
                DutyRosterEntryForCast entryForCast = m_daten[i] as DutyRosterEntryForCast;
                // Entries that are not of the cast type are treated as having no shifts.
                var castShifts = entryForCast == null ? new CastShift[0] : entryForCast.CastShifts;
                Func<TimeAccountSettings.CastFreeDaySettingRule, bool> match = delegate(TimeAccountSettings.CastFreeDaySettingRule rule)
                {
                    // Any ExcludeDayTypes entry that matches the date rules the day out.
                    bool excludedDayType = rule.ExcludeDayTypes.Count > 0 && rule.ExcludeDayTypes.Any(n => RapportFormelZulagenTaeglich.IsMatchingDayType(n, date));
                    // The day matches when no shift carries one of the rule's ActivityTypes, which
                    // includes days without shifts; with ActivityTypes null every shift counts, so
                    // only shift-free days match.
                    bool activityTypeOk = (castShifts.Length == 0 && rule.ActivityTypes == null) || castShifts.Count(n => rule.ActivityTypes == null || rule.ActivityTypes.Contains(n.Activity.AuffTyp)) == 0;
                    return !excludedDayType && activityTypeOk;
                };


                // Anzahl Regel zählen - erste gültige Regel wird verwendet!
                foreach (var rule in settings.FreeDaysInMonthRules.Where(match))
                {
                    m_ZulageProTag[i] = rule.DayCountValue;
                    modifiedfreeDays += rule.DayCountValue;
                    break;
                }
            }

            // Example: FreeDays 8 and day values summing to 6.5 give 1.5; at 8 or more the monthly
            // sum is left as it was.
            if (modifiedfreeDays >= settings.FreeDays)
                return;
            m_ZulageMoSumme = settings.FreeDays - modifiedfreeDays;
        }
        #endregion
    }
}
