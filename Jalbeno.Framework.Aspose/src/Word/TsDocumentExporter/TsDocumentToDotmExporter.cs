using Aspose.Words;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentExporter
{
    /// <summary>
    /// Klasse exportier in dotm Format
    /// </summary>
    public class TsDocumentToDotmExporter : TsDocumentToAsposeWordsExporter
    {
        /// <summary>
        /// Gibt die Dokument Endung dotm ohne "."!.
        /// </summary>
        /// <value>
        /// The file extension.
        /// </value>
        public override string FileExtension
        {
            // Returned without the leading dot.
            get { return "dotm"; }
        }

        /// <summary>
        /// Gibt die lokalisierbas beschreibung
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get { return Resources.TsDocumentToDotmExporter_Description; }
        }

        /// <summary>
        /// Gibt den Export System dotm
        /// </summary>
        /// <value>
        /// The export format.
        /// </value>
        protected override SaveFormat ExportFormat
        {
            // Dotm is a macro-enabled template and must match FileExtension "dotm".
            get { return SaveFormat.Dotm; }
        }
    }
}
