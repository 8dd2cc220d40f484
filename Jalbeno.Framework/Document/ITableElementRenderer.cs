namespace Jalbeno.Framework.Document
{
    /// <summary>Renders a TableElement.</summary>
    public interface ITableElementRenderer : IElementRenderer
    {
    }
}
