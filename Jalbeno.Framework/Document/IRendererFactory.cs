using System;

namespace Jalbeno.Framework.Document
{
    /// <summary>Hands out the renderers of one output (Word, Excel, print preview, ...).</summary>
    public interface IRendererFactory
    {
        /// <summary>The renderer for a renderer interface type, e.g. typeof(ITableElementRenderer).</summary>
        IElementRenderer GetRenderer(Type rendererType);
        void PageSetup(TsDocument doc);
        bool SupportTemplates { get; }
        bool IsTemplateExtensionCorrect(string templateFileName);
        void RemoveEmptyParagraphs();
        bool SupportsRemoveEmptyParagraphs { get; }
    }
}
