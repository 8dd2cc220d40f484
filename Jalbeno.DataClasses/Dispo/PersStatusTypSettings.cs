namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>What an absence of a kind does to the casts it overlaps when it is saved.</summary>
    public class PersStatusTypSettings
    {
        public PersStatusTypSettings(bool cancelOverlappingCast, bool cancelOverlappingCastCreditable)
        {
            CancelOverlappingCast = cancelOverlappingCast;
            CancelOverlappingCastCreditable = cancelOverlappingCastCreditable;
        }

        /// <summary>Whether overlapping casts are canceled.</summary>
        public bool CancelOverlappingCast { get; private set; }

        /// <summary>Whether a canceled cast loses its creditable value too.</summary>
        public bool CancelOverlappingCastCreditable { get; private set; }
    }
}
