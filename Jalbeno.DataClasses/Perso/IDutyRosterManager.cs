using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>A loaded duty roster: the rows of its contracts and the sums it keeps loaded.</summary>
    public interface IDutyRosterManager
    {
        /// <summary>The sums loaded with every refresh.</summary>
        eSum EnsuredLoadedSums { get; set; }

        IDutyRosterRow GetDutyRosterRow(ts_DataPersContract contract);
    }
}
