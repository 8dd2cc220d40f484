using Aspose.Words;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentExporter
{
    /// <summary>
    /// Klasse exportier in xps Format
    /// </summary>
    public class TsDocumentToAsposeWordsXpsExporter : TsDocumentToAsposeWordsExporter
    {
        /// <summary>
        /// Gibt den Export System XPS
        /// </summary>
        /// <value>
        /// The export format.
        /// </value>
        protected override SaveFormat ExportFormat
        {
            // The format must match FileExtension, which callers use to name the output file.
            get { return SaveFormat.Xps; }
        }

        /// <summary>
        /// Gibt die Dokument Endung xps ohne "."!.
        /// </summary>
        /// <value>
        /// The file extension.
        /// </value>
        public override string FileExtension
        {
            // Returned without the leading dot.
            get { return "xps"; }
        }

        /// <summary>
        /// Gibt die lokalisierbas beschreibung
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get { return Resources.TsDocumentToAsposeWordsXpsExporter_Description; }
        }
    }
}
