namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The kinds of costs of a production.</summary>
    public enum CostTyps
    {
        Sonstige = 0,
        Gage = 1
    }
}
