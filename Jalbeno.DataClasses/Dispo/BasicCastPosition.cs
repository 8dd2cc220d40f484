namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Which basic cast plays a scene (ts_DataActivityScene): the production cast, the cover, the double cover or the reserve.</summary>
    public enum BasicCastPosition
    {
        Production = 1,
        Cover = 2,
        DoubleCover = 3,
        Reserve = 4
    }
}
