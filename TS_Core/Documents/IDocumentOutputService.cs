using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Documents
{
    /// <summary>Saves documents where the user chooses. Its members come with the parts that call them.</summary>
    public interface IDocumentOutputService
    {
        /// <summary>Asks for a file of the format (proposing the name) and lets save write the document there.</summary>
        void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, FileOperationHandler save);

        /// <summary>Asks for a file of the format (proposing the name, in the folder kept for the module) and writes the document there.</summary>
        void SaveDocument(ts_FileTools.FileFormat fileFormat, string module, string name, Jalbeno.Framework.Document.TsDocument document);

        /// <summary>As SaveDocument, proposing the name with the keyword (e.g. the person's name) in it.</summary>
        void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, string evaluationKeyword, FileOperationHandler saveAction);
    }
}
