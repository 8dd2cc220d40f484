using Aspose.Words;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentExporter
{
    /// <summary>
    /// Klasse exportier in dot Format
    /// </summary>
    public class TsDocumentToDotExporter : TsDocumentToAsposeWordsExporter
    {
        /// <summary>
        /// Gibt den Export System dot
        /// </summary>
        /// <value>
        /// The export format.
        /// </value>
        protected override SaveFormat ExportFormat
        {
            // Dot is the older binary template format and must match FileExtension "dot".
            get { return SaveFormat.Dot; }
        }

        /// <summary>
        /// Gibt die Dokument Endung dot ohne "."!.
        /// </summary>
        /// <value>
        /// The file extension.
        /// </value>
        public override string FileExtension
        {
            // Returned without the leading dot.
            get { return "dot"; }
        }

        /// <summary>
        /// Gibt die lokalisierbas beschreibung
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get { return Resources.TsDocumentToDotExporter_Description; }
        }
    }
}
