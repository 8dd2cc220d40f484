/*
 * Computes how much a roster entry contributes to one time account, in days or minutes, by adding
 * the contribution of each of its two shifts. A shift counts only when its absence type belongs to
 * that account and one more condition holds: it has working minutes, the account is vacation and
 * the contract counts vacation every day, or the account's settings count every day. In days, a
 * shift gives 1 or 0.5, optionally scaled by working percentage; in minutes, it gives its working
 * minutes.
 */
using Jalbeno.Core;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Services
{
    public class ShiftService : IShiftService
    {
        public double GetCalculatableDaysOrMinutes(IDataDienstplanEintrag entry, ts_DataZeitkonten timeAccount, bool addDaysByWorkPercent, bool? inDays = null)
        {
            // Urlaub (und auch EVL und Schadstoff) zählt man am besten generell nur wo. Auch wenn in anderen AZTs was anderes eingetragen ist.
            var countEveryDayHoliday = entry.Vertrag.ContractType.PersoParameter.UrlaubTageWo;

            
            var entryHasShiftTimes = entry.HasArbeitszeit();
            // Without an explicit choice, accounts not kept in time units are counted in days.
            if (inDays == null)
            {
                inDays = timeAccount.Einheit != ts_DataZeitkonten.zkEinheit.Zeit;
            }

            // The working percentage applies only when counting in days and when the caller asks
            // for it.
            double? daysbyWorkPercent = inDays.Value && addDaysByWorkPercent ? (double?)entry.Vertrag.ContractPerso.WorkingPercentByDate(entry.Datum) : null;

            // A shift counts as a full day when the other type slot is empty and the entry has no
            // working times; otherwise it counts as half a day.
            return GetCalculatableTimeForShiftByAccount(entry.Azt1, entry.WorkingMinutesShift1, entry.Azt2 == null && !entryHasShiftTimes, countEveryDayHoliday, timeAccount, inDays.Value, daysbyWorkPercent) +
                   GetCalculatableTimeForShiftByAccount(entry.Azt2, entry.WorkingMinutesShift2, entry.Azt1 == null && !entryHasShiftTimes, countEveryDayHoliday, timeAccount, inDays.Value, daysbyWorkPercent);
        }

        private double GetCalculatableTimeForShiftByAccount(ts_DataAZTypen shiftType, double time, bool isShiftAllDay, bool countEveryDayHoliday, ts_DataZeitkonten timeAccount, 
            bool inDays, double? daysbyWorkPercent)
        {
            bool isShiftEmpty = shiftType == null || shiftType.TimeAccount == null;
            if (isShiftEmpty)
            {
                return 0;
            }
            if (shiftType.TimeAccount != timeAccount)
            {
                return 0;
            }

            bool isHolidayType = shiftType.TimeAccount.Formula == ts_DataZeitkonten.eFormula.Urlaub;
            bool isHolidaySteuerAbweichend;
            if (timeAccount.Settings is IEveryDayCountingTimeAccountSettings)
            {
                var holidaySettings = (IEveryDayCountingTimeAccountSettings)timeAccount.Settings;
                isHolidaySteuerAbweichend = (holidaySettings).CountEveryDay;
            }
            else
            {
                isHolidaySteuerAbweichend = false;
            }

            if (time > 0
                || (isHolidayType && countEveryDayHoliday)
                || isHolidaySteuerAbweichend)
            {
                if (inDays)
                {
                    if (daysbyWorkPercent != null)
                    {
                        // Example: a half-day shift at 80 percent gives 0.5 * 80 / 100 = 0.4 days.
                        return (isShiftAllDay ? 1 : 0.5) * (double)daysbyWorkPercent / 100;
                    }
                    return isShiftAllDay ? (double)1 : 0.5d;
                }
                return time;
            }
            return 0;
        }
    }
}
