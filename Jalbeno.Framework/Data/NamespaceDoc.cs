namespace Jalbeno.Framework.Data
{
    /// <summary>The data helpers of the framework (the namespace the forms of the contacts import).</summary>
    internal static class NamespaceDoc
    {
    }
}
