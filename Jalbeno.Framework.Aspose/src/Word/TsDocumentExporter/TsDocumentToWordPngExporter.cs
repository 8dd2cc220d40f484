using System.IO;
using Aspose.Words;
using Aspose.Words.Saving;
using Jalbeno.Framework.Aspose.Word.TsDocumentRenderer;
using Jalbeno.Framework.Aspose.Properties;
using Jalbeno.Framework.Document;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentExporter
{
    using Document = global::Aspose.Words.Document;

    /// <summary>
    /// Klasse erstellt ein png file aus dem tsdocument
    /// </summary>
    public class TsDocumentToWordPngExporter : ITsDocumentExporter
    {
        /// <summary>
        /// Gibt die Endung für das erstellte Dokument - hier als png
        /// </summary>
        public string FileExtension
        {
            get
            {
                return "png";
            }
        }

        /// <summary>
        /// Gibt die Beschreibung wieder
        /// </summary>
        public string Description
        {
            get
            {
                return Resources.TsDocumentToWordPngExporter_Description;
            }
        }

        /// <summary>
        /// Speichert das Document im angegebenen Pfad.
        /// </summary>
        /// <param name="document">Das Dokument.</param>
        /// <param name="filename">The filename.</param>
        /// <param name="templateFileName">Gibt der tamplet Dokumenten Name an.</param>
        public void Save(TsDocument document, string filename, string templateFileName = null)
        {
            // Document in Word erstellen
            var doc = GetWordDocument(templateFileName, document);

            // Bildeinstellungen
            var saveOptions = new ImageSaveOptions(SaveFormat.Png);
            // At 300 dpi an A4 page is about 2480 by 3508 pixels.
            saveOptions.Resolution = 300;
            // Only the first two pages are rendered; saving several pages to one PNG depends on
            // the library's image save settings.
            saveOptions.PageCount = 2;

            // ersten Renderten
            doc.Save(filename, saveOptions);
        }

        /// <summary>
        /// Saves the specified document.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="stream">The stream.</param>
        /// <param name="templateFileName">Name of the template file.</param>
        public void Save(TsDocument document, Stream stream, string templateFileName = null)
        {
            // Document in Word erstellen
            var doc = GetWordDocument(templateFileName, document);

            // Bildeinstellungen
            var saveOptions = new ImageSaveOptions(SaveFormat.Png);
            // Same settings as the file overload; change both together to keep output consistent.
            saveOptions.Resolution = 300;
            saveOptions.PageCount = 2;

            // ersten Renderten
            doc.Save(stream, saveOptions);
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
        /// <returns>
        /// Word Document
        /// </returns>
        private Document GetWordDocument(string templateFileName, TsDocument document)
        {
            Document wordDoc;
            // Unlike the base exporter, this does not check whether the template is a Word file,
            // so a file that is not Word is passed to the Document constructor.
            if (string.IsNullOrEmpty(templateFileName))
            {
                wordDoc = new Document();
            }
            else
            {
                wordDoc = new Document(templateFileName);
            }

            // document rendern
            document.RenderDocument(new RendererFactory(wordDoc));

            // CreatedTime is not set here, unlike the base exporter, so CREATEDATE fields take
            // their value from the template or new document.
            return wordDoc;
        }
    }
}
