namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the bonus for work on Sundays: paid from the Sunday after WorkSundaysInPeriod on.</summary>
    public class WorkAtSundayBonusSettings
    {
        public int WorkSundaysInPeriod { get; set; }
    }
}
