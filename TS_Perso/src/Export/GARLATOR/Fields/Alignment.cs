namespace Jalbeno.Perso.Export.GARLATOR.Fields
{
    /// <summary>Where a value shorter than its field stands: on the left (padded on the right) or on the right.</summary>
    public enum Alignment
    {
        Left = 0,
        Right = 1
    }
}
