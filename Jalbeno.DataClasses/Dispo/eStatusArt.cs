namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The categories of the kinds of availability (ts_DataStatusTyp.StatusArt).</summary>
    public enum eStatusArt
    {
        Sonstiges = 0,
        Urlaub = 1,
        Krank = 2,
        Maternteschutz = 3,
        Shortage = 4
    }
}
