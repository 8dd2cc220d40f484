using Aspose.Words;
using Aspose.Words.MailMerging;

namespace Jalbeno.Framework.Aspose.Word
{
    using Document = global::Aspose.Words.Document;

    /// <summary>
    /// Klasse für IfieldMergingCallback auf für ein Template Dokument.
    /// </summary>
    public class TemplateDocumentFieldMergingCallback : IFieldMergingCallback
    {
        /// <summary>
        /// The m_doc
        /// </summary>
        private readonly Document m_doc;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateDocumentFieldMergingCallback"/> class.
        /// </summary>
        /// <param name="doc">The doc.</param>
        public TemplateDocumentFieldMergingCallback(Document doc)
        {
            m_doc = doc;
        }

        /// <summary>
        /// Given a field to be merged into the document, this method specifies data to replace the field or aspects of the field with.
        /// </summary>
        /// <param name="args">The field.</param>
        public void FieldMerging(FieldMergingArgs args)
        {
            // Wenn im Template das Content Feld benutzt wird, holen wir uns den Parent-Absatz, dessen Parent und den Index
            // von dem Absatz ab, in den das Dokument eingefügt wird!

            if (args.FieldName.Equals("Content", System.StringComparison.OrdinalIgnoreCase))
            {
                // Body content is inserted just before the paragraph holding the Content field,
                // and startIndex advances so the nodes keep their order.
                Paragraph p = args.Field.Start.ParentParagraph;
                CompositeNode parentNode = p.ParentNode;
                int startIndex = parentNode.ChildNodes.IndexOf(p);

                // Only the first section's body is copied; other sections, headers and footers of
                // m_doc are not imported.
                foreach (CompositeNode child in ((CompositeNode)m_doc.Sections[0].Body).ChildNodes)
                {

                    // dann gehen wir sämtliche Kindknoten des body-Bereichs im doc vom MergeManager durch und importieren diese in das Template
                    Node newNode = args.Document.ImportNode(child, true);
                    parentNode.ChildNodes.Insert(startIndex, newNode);

                    // wir inkrementieren den Index um denn es wiederholen sich für jeden Knoten der Node woher aus dem Doc
                    startIndex++;
                }

                // sobald wir fertig sind, entfernen wir das Content-Feld aus dem Template
                args.Field.Remove();
            }
        }

        /// <summary>
        /// Given an image and its field to be merged into the document, this method specifies the image data to insert into the document.
        /// </summary>
        /// <param name="args">Das ImageFieldMergingArgs-Objekt</param>
        public void ImageFieldMerging(ImageFieldMergingArgs args)
        {
        }
    }
}
