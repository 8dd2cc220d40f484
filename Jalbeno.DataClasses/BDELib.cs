namespace Jalbeno.DataClasses
{
    /// <summary>The levels of rights the data layer grades its permissions in.</summary>
    public static class BDELib
    {
        public enum RechteStufe
        {
            KeineRechte = 0,
            Lesen = 1,
            Schreiben = 2
        }
    }
}
