namespace Jalbeno.Framework.Document
{
    /// <summary>Renders a HeaderElement.</summary>
    public interface IHeaderElementRenderer : IElementRenderer
    {
    }
}
