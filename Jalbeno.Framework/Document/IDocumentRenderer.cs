namespace Jalbeno.Framework.Document
{
    /// <summary>Renders a whole document at once (e.g. into a template).</summary>
    public interface IDocumentRenderer : IElementRenderer
    {
        void Render(TsDocument doc, IRendererFactory factory);
    }
}
