namespace Jalbeno.Framework.Document
{
    /// <summary>Renders a PageBreakElement.</summary>
    public interface IPageBrakeElementRenderer : IElementRenderer
    {
    }
}
