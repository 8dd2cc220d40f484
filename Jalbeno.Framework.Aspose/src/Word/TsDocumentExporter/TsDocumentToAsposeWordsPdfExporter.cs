using Aspose.Words;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentExporter
{
    /// <summary>
    /// Klasse exportier in pdf Format
    /// </summary>
    public class TsDocumentToAsposeWordsPdfExporter : TsDocumentToAsposeWordsExporter
    {
        /// <summary>
        /// Gibt den Export System PDF
        /// </summary>
        /// <value>
        /// The export format.
        /// </value>
        protected override SaveFormat ExportFormat
        {
            // The format must match FileExtension, which callers use to name the output file.
            get { return SaveFormat.Pdf; }
        }

        /// <summary>
        /// Gibt die Dokument Endung pdf ohne "."!.
        /// </summary>
        /// <value>
        /// The file extension.
        /// </value>
        public override string FileExtension
        {
            // Returned without the leading dot.
            get { return "pdf"; }
        }

        /// <summary>
        /// Gibt die lokalisierbas beschreibung
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get { return Resources.TsDocumentToAsposeWordsPdfExporter_Description; }
        }
    }
}
