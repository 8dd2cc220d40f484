namespace Jalbeno.Framework
{
    /// <summary>Where a printout goes: a file of a format or the print preview.</summary>
    public enum OutputFunction
    {
        Preview,
        PDF,
        DOC,
        ODT
    }
}
