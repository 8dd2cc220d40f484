using System;

namespace Jalbeno.Framework.Document
{
    /// <summary>An element of a <see cref="TsDocument"/>, rendered by the renderer type it names.</summary>
    public interface IElement
    {
        TsDocument Doc { get; }
        IElement ParentElement { get; set; }
        string Text { get; set; }
        TsFormat Format { get; set; }
        ElementCollection ChildElements { get; }
        /// <summary>The renderer interface (e.g. ITextElementRenderer) a factory hands out for this element.</summary>
        Type Renderer { get; }
    }
}
