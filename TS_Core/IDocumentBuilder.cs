using Jalbeno.Framework.Document;

namespace Jalbeno.Core
{
    /// <summary>Builds the common parts of the program's documents. Its members come with the parts that call them.</summary>
    public interface IDocumentBuilder
    {
        /// <summary>Gives the document the default footer (the print date and the page number).</summary>
        void SetFooterDefault(TsDocument document);
    }
}
