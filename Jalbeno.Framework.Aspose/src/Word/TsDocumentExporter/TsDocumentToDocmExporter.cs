using Aspose.Words;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentExporter
{
    /// <summary>
    /// Klasse exportier in docm Format
    /// </summary>
    public class TsDocumentToDocmExporter : TsDocumentToAsposeWordsExporter
    {
        /// <summary>
        /// Gibt die Dokument Endung docm ohne "."!.
        /// </summary>
        /// <value>
        /// The file extension.
        /// </value>
        public override string FileExtension
        {
            // Returned without the leading dot.
            get { return "docm"; }
        }

        /// <summary>
        /// Gibt die lokalisierbas beschreibung
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get { return Resources.TsDocumentToDocmExporter_Description; }
        }

        /// <summary>
        /// Gibt den Export System docm
        /// </summary>
        /// <value>
        /// The export format.
        /// </value>
        protected override SaveFormat ExportFormat
        {
            // Docm is a macro-enabled document; it must match FileExtension "docm".
            get { return SaveFormat.Docm; }
        }
    }
}
