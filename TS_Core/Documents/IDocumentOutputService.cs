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

        /// <summary>
        /// Asks for a file of the format (proposing the name evaluationKeyword, in the folder kept for the module)
        /// and lets saveAction write the document there.
        /// </summary>
        void SaveDocument(ts_FileTools.FileFormat fileFormat, string module, string evaluationKeyword, FileOperationHandler saveAction);

        /// <summary>Asks (over the owner window) for a file of the format, any of them when it is Undefined, and writes the document there; opens it after with open.</summary>
        void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, Jalbeno.Framework.Document.TsDocument document, bool open, IntPtr owner);

        /// <summary>Asks for a file of the format (proposing the name) and writes the document there; opens it after.</summary>
        void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, Jalbeno.Framework.Document.TsDocument document);

        /// <summary>As the one with the owner's handle; no owner: over the active window.</summary>
        void SaveDocument(ts_FileTools.FileFormat fileFormat, string name, Jalbeno.Framework.Document.TsDocument document, bool open, System.Windows.Forms.IWin32Window owner);

        /// <summary>As the other, in the folder kept for the module.</summary>
        void SaveDocument(ts_FileTools.FileFormat fileFormat, string module, string name, Jalbeno.Framework.Document.TsDocument document, bool open, IntPtr owner);
    }
}
