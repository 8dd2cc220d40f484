using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Interfaces
{
    /// <summary>A kind of absence (or of shift): its name and the time account it counts for.</summary>
    public interface IAbsentStatus
    {
        string Name { get; }

        /// <summary>The account the absence counts for; null when none.</summary>
        ts_DataZeitkonten TimeAccount { get; }
    }
}
