using Aspose.Words;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentExporter
{
    /// <summary>
    /// Klasse exportier in dotx Format
    /// </summary>
    public class TsDocumentToDotxExporter : TsDocumentToAsposeWordsExporter
    {
        /// <summary>
        /// Gibt die Dokument Endung dotx ohne "."!.
        /// </summary>
        /// <value>
        /// The file extension.
        /// </value>
        public override string FileExtension
        {
            // Returned without the leading dot.
            get { return "dotx"; }
        }

        /// <summary>
        /// Gibt die lokalisierbas beschreibung
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get { return Resources.TsDocumentToDotxExporter_Description; }
        }

        /// <summary>
        /// Gibt den Export System dotx
        /// </summary>
        /// <value>
        /// The export format.
        /// </value>
        protected override SaveFormat ExportFormat
        {
            // Dotx is a template format and must match FileExtension "dotx".
            get { return SaveFormat.Dotx; }
        }
    }
}
