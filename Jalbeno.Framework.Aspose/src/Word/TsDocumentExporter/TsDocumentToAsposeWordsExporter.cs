using Aspose.Words;
using Jalbeno.Framework.Aspose.Word.TsDocumentRenderer;
using Jalbeno.Framework.Document;
using System.IO;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentExporter
{
    using Document = global::Aspose.Words.Document;

    /// <summary>
    /// Klasse exportier in den angegebenen format.
    /// </summary>
    public abstract class TsDocumentToAsposeWordsExporter : ITsDocumentExporter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        static TsDocumentToAsposeWordsExporter()
        {
            // The licence is loaded once per AppDomain, before any exporter creates or saves a
            // document.
            AsposeTools.LoadLicense();
        }

        /// <summary>
        /// Gibt den Export System
        /// </summary>
        /// <value>
        /// The export format.
        /// </value>
        protected abstract SaveFormat ExportFormat { get; }

        /// <summary>
        /// Gibt die entsprechenede Dokument Erweiterung.
        /// </summary>
        /// <value>
        /// The file extension.
        /// </value>
        [NotNull]
        public abstract string FileExtension { get; }

        /// <summary>
        /// Gibt die Lokalisierbaren Beschreibung.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [NotNull, LocalizationRequired]
        public abstract string Description { get; }

        /// <summary>
        /// Speichert das Document im angegebenen Pfad.
        /// </summary>
        /// <param name="document">Das Dokument.</param>
        /// <param name="filename">The filename.</param>
        /// <param name="templateFileName">Gibt der tamplet Dokumenten Name an.</param>
        public void Save([NotNull] TsDocument document, string filename, string templateFileName = null)
        {
            // Each save builds a new Word document, so saving to a file and then to a stream
            // renders the TsDocument twice.
            var wordDoc = GetWordDocument(templateFileName, document);
            wordDoc.Save(filename, ExportFormat);
        }

        /// <summary>
        /// Speichert das Document im angegebenen Pfad.
        /// </summary>
        /// <param name="document">Das Dokument.</param>
        /// <param name="stream">Stream</param>
        /// <param name="templateFileName">Gibt der tamplet Dokumenten Name an.</param>
        public void Save([NotNull] TsDocument document, Stream stream, string templateFileName = null)
        {
            var wordDoc = GetWordDocument(templateFileName, document);
            wordDoc.Save(stream, ExportFormat);
        }

        /// <summary>
        /// Wandelt das TSDocument in ein Word Document um.
        /// </summary>
        /// <remarks>
        /// sSchaut ob im zusätzlich ein Tamplet angegeben ist. Ist der Pfad vorhanden oder ist das kein WordDocument dann wird ein 
        /// neues Dokumente erstellt. Ansonsten wird versucht ein zusätzlich ein Tamplet zu öffen.
        /// </remarks>
        /// <param name="templateFileName">Name der Tample Datei.</param>
        /// <param name="document">Das TsDocument objekt.</param>
        /// <returns>Word Document</returns>
        [NotNull]
        private Document GetWordDocument(string templateFileName, [NotNull]TsDocument document)
        {
            Document wordDoc;
            // A template that is not a Word document is ignored and an empty document is used,
            // with no error.
            if (string.IsNullOrEmpty(templateFileName) || !ts_FileTools.IsFileWordDocument(templateFileName))
            {
                wordDoc = new Document();
            }
            else
            {
                wordDoc = new Document(templateFileName);
            }

            // document rendern
            document.RenderDocument(new RendererFactory(wordDoc));

            // CreatedTime is set after rendering, so it overrides any value taken from the
            // template; CREATEDATE fields in headers read this property.
            wordDoc.BuiltInDocumentProperties.CreatedTime = System.DateTime.Now;

            return wordDoc;
        }
    }
}
