using System.IO;

namespace Jalbeno.Framework.Document
{
    /// <summary>Saves a <see cref="TsDocument"/> in one file format.</summary>
    public interface ITsDocumentExporter
    {
        /// <summary>File extension without the dot.</summary>
        string FileExtension { get; }
        string Description { get; }
        void Save(TsDocument document, string filename, string templateFileName = null);
        void Save(TsDocument document, Stream stream, string templateFileName = null);
    }
}
