using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// Settings of the bonus for runs of working days longer than AfterWorkDays before free days:
    /// the rules (Bonus) say, by the number of free days that follow, which working days of the run
    /// get a bonus of what percentage of their worked minutes.
    /// </summary>
    public class ExtensionOfWorkWeekSettings
    {
        public ExtensionOfWorkWeekSettings()
        {
            Bonus = new List<ExtensionOfWorkWeekDaysOff>();
        }

        public int AfterWorkDays { get; set; }

        /// <summary>The rules; the one with the most free days the run reaches applies.</summary>
        public List<ExtensionOfWorkWeekDaysOff> Bonus { get; set; }

        /// <summary>The days a run can span, which the time sheets load before and after the month.</summary>
        public int GetNumberOfDays()
        {
            return AfterWorkDays + 7;
        }
    }

    /// <summary>A rule of ExtensionOfWorkWeekSettings: from DaysOff free days on, the working days in Bonus get their bonus.</summary>
    public class ExtensionOfWorkWeekDaysOff
    {
        public ExtensionOfWorkWeekDaysOff()
        {
            Bonus = new List<ExtensionOfWorkWeekDayBonus>();
        }

        public int DaysOff { get; set; }

        public List<ExtensionOfWorkWeekDayBonus> Bonus { get; set; }
    }

    /// <summary>The bonus of one working day of a run: WorkDay counts from 1, Multiplier is a percentage (15.2 for 15.2 %).</summary>
    public class ExtensionOfWorkWeekDayBonus
    {
        public int WorkDay { get; set; }

        public float Multiplier { get; set; }
    }
}
