namespace Jalbeno.Framework.Tools
{
    /// <summary>General helpers of the framework.</summary>
    public static partial class ts_Tools
    {
    }
}
