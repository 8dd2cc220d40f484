namespace Jalbeno.DataClasses.Personal
{
    /// <summary>What the resources of a resource type (ts_DataResourceType.Category) are.</summary>
    public enum ResourceTypeCategory
    {
        Other = 0,
        /// <summary>Musical instruments (the orchestra's person tab of instruments).</summary>
        Instrument = 1
    }
}
