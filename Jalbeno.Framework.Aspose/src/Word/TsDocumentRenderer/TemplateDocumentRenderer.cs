using System;
using System.Collections.Generic;
using Aspose.Words;
using Aspose.Words.MailMerging;
using Jalbeno.Framework.Document;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentRenderer
{
    using Document = global::Aspose.Words.Document;

    /// <summary>
    /// Rendern einer Dokumentero
    /// </summary>
    public class TemplateDocumentRenderer : IAsposeWordRenderer, IFieldMergingCallback, IDocumentRenderer
    {
        /// <summary>
        /// Word Document welche zum Vorlage dienen soll.
        /// </summary>
        private Document m_doc;

        private TsDocument m_tsDoc;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateDocumentRenderer"/> class.
        /// </summary>
        /// <param name="doc">The doc.</param>
        public TemplateDocumentRenderer(Document doc)
        {
            m_doc = doc;
        }

        /// <summary>
        /// Gibt alle gerenderten Elemente wieder.
        /// </summary>
        /// <returns>Eine Liste von Nodes</returns>
        public IList<Node> GetNodes()
        {
            // Always returns null; callers must not expect a node list from this renderer.
            return null;
        }

        /// <summary>
        /// Method die zum rendern schon verwendung finden.
        /// </summary>
        /// <param name="element"></param>
        public void Render(IElement element)
        {
        }

        /// <summary>
        /// Method die zum rendern schon verwendung finden.
        /// </summary>
        public void Render()
        {
        }

        /// <summary>
        /// Renders a document.
        /// </summary>
        /// <param name="doc">Document zum rendern.</param>
        /// <param name="factory">Renderer Factory.</param>
        public void Render(TsDocument doc, IRendererFactory factory)
        {
            Requires.NotNull(doc, "doc");
            Requires.NotNull(factory, "factory");

            m_tsDoc = doc;

            // DocumentBase zurücksetzen
            doc.FieldConverter.Reset();

            //// Dokument rendern, Elemente hinzufügen
            foreach (var element in doc.Elements)
            {
                factory.GetRenderer(element.Renderer).Render(element);
            }

            //// Dokument am Ende in docx umwandeln
            Document doc1 = WordTools.GetNewDocumentFromTemplate(doc.TemplatePath);
            var rendererFactory = new RendererFactory(doc1);
            rendererFactory.PageSetup(doc);

            // Nun muss das doc, welches gerendert wurde, im MergeManager gelegt werden.
            if (doc.RegionMailMergeDataSources != null)
            {
                foreach (IMailMergeDataSource regionDataSource in doc.RegionMailMergeDataSources)
                {
                    // CurrentRecord zurücksetzen, sonst gehts nicht
                    var fieldConverterRegionDataSource = regionDataSource as FieldConverterDataSource;
                    if (fieldConverterRegionDataSource != null)
                        fieldConverterRegionDataSource.Converter.Reset();

                    WordTools.MailMergeWithRegions(doc1, regionDataSource.TableName, () => regionDataSource);
                }
            }

            // Mail Merge
            var ds = new FieldConverterDataSource(doc.FieldConverter, String.Empty);
            // Region merges run before the plain merge so region fields are filled by their own
            // sources; this object is the callback that inserts Content.
            WordTools.ExecuteMailMerge(doc1, ds, this);

            // Wir müssen prüfen ob der Default Footer im Template verwendung finden soll
            if (m_tsDoc.UseDefaultFooterInTemplate)
            {
                // The template's footer is replaced by the document's default footer only when
                // UseDefaultFooterInTemplate is set.
                var footer = doc1.Sections[0].HeadersFooters[HeaderFooterType.FooterPrimary];

                if (footer != null)
                    doc1.Sections[0].HeadersFooters[HeaderFooterType.FooterPrimary].Remove();

                rendererFactory.GetRenderer(doc.Footer.Renderer).Render(doc.Footer);
            }

            // m_doc is replaced by doc1's first section only after the merge, because FieldMerging
            // still reads m_doc's body during the merge.
            m_doc.Sections.Clear();
            m_doc.Sections.Add(m_doc.ImportNode(doc1.Sections[0], true));
        }

        /// <summary>
        /// Given a field to be merged into the document, this method specifies data to replace the field or aspects of the field with.
        /// </summary>
        /// <param name="args">The field.</param>
        public void FieldMerging(FieldMergingArgs args)
        {
            // Wenn im Template das Content Feld benutzt wird, holen wir uns den Parent-Absatz, dessen Parent und den Index
            // von dem Absatz ab, in den das Dokument eingefügt wird!

            if (args.FieldName.Equals("Content", StringComparison.OrdinalIgnoreCase))
            {
                var p = args.Field.Start.ParentParagraph;
                CompositeNode parentNode = p.ParentNode;
                int startIndex = parentNode.ChildNodes.IndexOf(p);

                // Copies only the first section's body of m_doc into the template at the Content
                // field; nodes keep their order because startIndex advances.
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
