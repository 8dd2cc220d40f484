namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The kind of a person status.</summary>
    public enum eStatusArt
    {
        Sonstiges = 0,
        /// <summary>Leave.</summary>
        Urlaub = 1,
        /// <summary>Sickness.</summary>
        Krank = 2,
        /// <summary>Short-time work.</summary>
        Shortage = 3,
        /// <summary>Maternity protection (part 023).</summary>
        Maternteschutz = 4,
        /// <summary>The kinds below it are the ones the cast planners set by key and menu (part 006).</summary>
        SPACER = 17
    }
}
