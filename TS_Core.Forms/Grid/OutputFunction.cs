namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>What printing a grid does first.</summary>
    public enum OutputFunction
    {
        Preview,
        Print
    }
}
