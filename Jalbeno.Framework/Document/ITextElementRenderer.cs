namespace Jalbeno.Framework.Document
{
    /// <summary>Renders a TextElement.</summary>
    public interface ITextElementRenderer : IElementRenderer
    {
    }
}
