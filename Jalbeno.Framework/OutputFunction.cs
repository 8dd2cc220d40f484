namespace Jalbeno.Framework
{
    /// <summary>Where a printout goes: the preview, the printer, a file, or a document file of a format.</summary>
    public enum OutputFunction
    {
        /// <summary>Shown in a preview first.</summary>
        View = 0,
        Preview = View,
        DefaultPrinter = 1,
        /// <summary>Written to a file.</summary>
        File = 2,
        PDF = 3,
        DOC = 4,
        ODT = 5
    }
}
