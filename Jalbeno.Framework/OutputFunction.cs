namespace Jalbeno.Framework
{
    /// <summary>Where a printout goes.</summary>
    public enum OutputFunction
    {
        /// <summary>Shown in a preview first.</summary>
        View = 0,
        Preview = View,
        DefaultPrinter = 1,
        /// <summary>Written to a file.</summary>
        File = 2
    }
}
