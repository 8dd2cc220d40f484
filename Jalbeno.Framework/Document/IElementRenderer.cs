namespace Jalbeno.Framework.Document
{
    /// <summary>Writes one element into the output a renderer factory was made for.</summary>
    public interface IElementRenderer
    {
        void Render(IElement element);
    }
}
