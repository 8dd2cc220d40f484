namespace Jalbeno.DataClasses.Global
{
    /// <summary>The kinds of basic data held by ts_evt.BasicCache; each part adds the kinds it caches.</summary>
    public enum ts_BasicData
    {
    }
}
