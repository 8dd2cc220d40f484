using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag
    {
        /// <summary>
        /// A run of shifts without a gap between them, the breaks the break rules ask for in it and
        /// the minutes paid (its length less the breaks).
        /// </summary>
        public class WorkTimeBlock
        {
            public WorkTimeBlock(Zeitraum period, IList<Zeitraum> breaks)
            {
                Period = period;
                Breaks = breaks;
            }

            public Zeitraum Period { get; private set; }

            public DateTime Start
            {
                get { return Period.Start; }
            }

            public DateTime End
            {
                get { return Period.End; }
            }

            public IList<Zeitraum> Breaks { get; private set; }

            public int PaidWorkTime
            {
                get { return (int)Period.GetTimeSpan().TotalMinutes - Breaks.Sum(b => (int)b.GetTimeSpan().TotalMinutes); }
            }
        }

        /// <summary>The shifts of the entry that have times, in the order of their start.</summary>
        public static List<WorkShift> GetShiftData(IDataDienstplanEintrag entry)
        {
            return entry.GetWorkShifts().Where(s => s.Period != null).OrderBy(s => s.Period.Value.Start).ToList();
        }

        /// <summary>The work blocks of the shifts with the breaks of the parameters (none with noPause).</summary>
        public static List<WorkTimeBlock> GetWorkBlocks(ts_DataPersoParameter parameter, IEnumerable<WorkShift> shifts, bool noPause)
        {
            List<Zeitraum> periods = shifts.Where(s => s.Period != null).Select(s => s.Period.Value).OrderBy(p => p.Start).ToList();
            List<WorkTimeBlock> result = new List<WorkTimeBlock>();
            int i = 0;
            while (i < periods.Count)
            {
                DateTime start = periods[i].Start;
                DateTime end = periods[i].End;
                i++;
                while (i < periods.Count && periods[i].Start <= end)
                {
                    if (periods[i].End > end)
                        end = periods[i].End;
                    i++;
                }
                Zeitraum block = new Zeitraum(start, end);
                int breakMinutes = noPause ? 0 : GetBreakMinutes(parameter, (int)block.GetTimeSpan().TotalMinutes);
                List<Zeitraum> breaks = new List<Zeitraum>();
                if (breakMinutes > 0)
                {
                    DateTime breakStart = start.AddMinutes(((int)block.GetTimeSpan().TotalMinutes - breakMinutes) / 2);
                    breaks.Add(new Zeitraum(breakStart, breakStart.AddMinutes(breakMinutes)));
                }
                result.Add(new WorkTimeBlock(block, breaks));
            }
            return result;
        }

        /// <summary>The work blocks of this entry.</summary>
        public List<WorkTimeBlock> GetWorkBlocks()
        {
            return GetWorkBlocks(Parameter, GetShiftData(this), NoPause);
        }

        /// <summary>The break a run of work of the minutes asks for: that of the last rule whose threshold it passes.</summary>
        private static int GetBreakMinutes(ts_DataPersoParameter parameter, int workMinutes)
        {
            if (parameter == null)
                return 0;
            ts_DataPersoParameter.Break rule = parameter.BreakRulesSettings.Break.LastOrDefault(b => workMinutes > b.AfterWorkingMinutes);
            return rule == null ? 0 : Math.Min(rule.DurationMinutes, workMinutes);
        }

        /// <summary>The minutes less the breaks that the shifts ask for (none with noPause).</summary>
        public static int SubtractPauseFromWorkingMinutes(int minutes, ts_DataPersoParameter parameter, bool noPause, IEnumerable<WorkShift> shifts)
        {
            if (noPause)
                return minutes;
            int breaks = GetWorkBlocks(parameter, shifts, false).Sum(b => b.Breaks.Sum(p => (int)p.GetTimeSpan().TotalMinutes));
            return Math.Max(0, minutes - breaks);
        }

        /// <summary>Warns of shifts that overlap or are entered out of their order.</summary>
        public static void CheckShiftOrder(IList<string> errors, IEnumerable<WorkShift> shifts)
        {
            List<WorkShift> list = shifts.Where(s => s.Period != null).OrderBy(s => s.Shift).ToList();
            for (int i = 1; i < list.Count; i++)
            {
                if (list[i].Period.Value.Start < list[i - 1].Period.Value.End)
                    errors.Add(string.Format("Shift {0} ({1}) starts before shift {2} ({3}) ends.", (int)list[i].Shift, list[i], (int)list[i - 1].Shift, list[i - 1]));
            }
        }

        /// <summary>Warns of work blocks longer than the most working time of a day, or shorter than the least length of a shift.</summary>
        public static void CheckShiftTimes(IList<string> errors, IEnumerable<WorkTimeBlock> blocks, ts_DataPersoParameter parameter)
        {
            foreach (WorkTimeBlock block in blocks)
            {
                if (parameter.MaxWorkingTime > 0 && block.PaidWorkTime > parameter.MaxWorkingTime)
                    errors.Add(string.Format("The work from {0:t} to {1:t} is longer than {2} minutes.", block.Start, block.End, parameter.MaxWorkingTime));
                if (parameter.MinShiftMinutes > 0 && block.PaidWorkTime < parameter.MinShiftMinutes)
                    errors.Add(string.Format("The work from {0:t} to {1:t} is shorter than {2} minutes.", block.Start, block.End, parameter.MinShiftMinutes));
            }
        }

        /// <summary>Warns when the day's working minutes pass the most working time of a day.</summary>
        public static void CheckShiftDuration(IList<string> errors, int workingMinutes, ts_DataPersoParameter parameter)
        {
            if (parameter.MaxWorkingTime > 0 && workingMinutes > parameter.MaxWorkingTime)
                errors.Add(string.Format("The working time of the day ({0} minutes) is longer than {1} minutes.", workingMinutes, parameter.MaxWorkingTime));
        }

        /// <summary>Whether the session's user may change the contract's roster on the day.</summary>
        public static bool HasWriteAccess(ts_DataPersContract contract, DateTime day)
        {
            if (contract.ModulGruppe == null || ts_evt.Security == null)
                return true;
            return ts_evt.Security.User.RightInGroup(contract.ModulGruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Schichteinsatz) == GroupRight.ReadWrite;
        }

        private ts_DataPersoParameter Parameter
        {
            get
            {
                ts_DataPersContract contract = Vertrag;
                return contract == null || contract.ContractType == null ? null : contract.ContractType.PersoParameter;
            }
        }

        /// <summary>Computes the minutes of the day.</summary>
        public void BerechneStunden()
        {
            BerechneStunden(null);
        }

        /// <summary>
        /// Computes the minutes of the day: worked (the shifts less their breaks, unless entered by
        /// hand), credited for absences (the day's regular time, half of it for each of two absences
        /// or an absence beside work; free days credit nothing), their total, and the day's regular
        /// time (none on a holiday); warnings go to errorLog.
        /// </summary>
        public void BerechneStunden(IList<string> errorLog)
        {
            ts_DataPersoParameter parameter = Parameter;
            List<WorkShift> shifts = GetShiftData(this);
            List<WorkTimeBlock> blocks = GetWorkBlocks(parameter, shifts, NoPause);
            if (AzBerechnen)
            {
                WorkingMinutes = blocks.Sum(b => b.PaidWorkTime);
            }

            ts_DataPersContractPerso place = Vertrag == null ? null : Vertrag.ContractPerso;
            int dayMinutes = place == null ? 0 : place.WorkingMinutesByDate(Datum);
            RegularWorkingTimeMinutes = Feiertag != null ? 0 : dayMinutes;

            bool credited1 = IsCreditedAbsence(ts_Schicht.Schicht1);
            bool credited2 = IsCreditedAbsence(ts_Schicht.Schicht2);
            int share = (credited1 && credited2) || shifts.Count > 0 ? dayMinutes / 2 : dayMinutes;
            WorkingMinutesShift1 = credited1 ? share : 0;
            WorkingMinutesShift2 = credited2 ? share : 0;
            TotalWorkingMinutes = WorkingMinutes + WorkingMinutesShift1 + WorkingMinutesShift2;

            if (errorLog != null && parameter != null && shifts.Count > 0)
            {
                CheckShiftOrder(errorLog, shifts);
                CheckShiftTimes(errorLog, blocks, parameter);
                CheckShiftDuration(errorLog, WorkingMinutes, parameter);
            }
        }

        /// <summary>The shift holds an absence (no times) whose account is not one of free days.</summary>
        private bool IsCreditedAbsence(ts_Schicht shift)
        {
            ts_DataAZTypen type = GetAzTyp(shift);
            return type != null && GetPeriodOfShift(shift) == null && type.IsAbsend && type.TimeAccount != null && !type.TimeAccount.IsFree;
        }
    }
}
