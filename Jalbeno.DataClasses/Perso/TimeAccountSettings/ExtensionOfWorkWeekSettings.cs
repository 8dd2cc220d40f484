namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the bonus for runs of working days longer than AfterWorkDays before the free days.</summary>
    public class ExtensionOfWorkWeekSettings
    {
        public int AfterWorkDays { get; set; }

        public double Bonus { get; set; }

        /// <summary>The days a run can span, which the time sheets load before and after the month.</summary>
        public int GetNumberOfDays()
        {
            return AfterWorkDays + 7;
        }
    }
}
