namespace Jalbeno.Framework.Document
{
    /// <summary>Renders a FooterElement.</summary>
    public interface IFooterElementRenderer : IElementRenderer
    {
    }
}
