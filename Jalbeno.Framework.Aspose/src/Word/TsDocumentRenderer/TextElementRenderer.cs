/*
 * Turns a text element into Aspose.Words nodes, either one paragraph per line or one run per line.
 * The nodes are collected for GetNodes so a parent renderer can place them. When the element has
 * no parent, they are also appended to the last section's body.
 */
using System;
using System.Collections.Generic;
using Aspose.Words;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;


namespace Jalbeno.Framework.Aspose.Word.TsDocumentRenderer
{
    internal class TextElementRenderer : ITextElementRenderer, IAsposeWordRenderer
    {
        private IList<Node> m_nodes;
        private readonly global::Aspose.Words.Document m_doc;
        public TextElementRenderer(global::Aspose.Words.Document doc)
        {
             m_nodes = new List<Node>();
             m_doc = doc;
        }

        #region ITextElementRenderer Member

        public void Render(IElement element)
        {
            // Cleared on every call, so GetNodes returns only the nodes of the latest render.
            m_nodes = new List<Node>();

            if (!(element is TextElement))
                throw new ArgumentException("element ist nicht vom Typ TextElement");


            // Null text renders as a single empty line.
            var lines = new string[] {String.Empty};
            if (!(element.Text == null))
            {
                // The two characters backslash and n become a vertical tab, a line break inside
                // the paragraph. Real CRLF and LF are both normalized to Environment.NewLine and
                // then split on. The two-character sequences \v and \t become the vertical tab and
                // tab characters.
                var text = element.Text.Replace(@"\n", "\v");
                text = text.Replace(Environment.NewLine, "\n");
                text = text.Replace("\n", Environment.NewLine);
                text = text.Replace(@"\v", "\v");
                text = text.Replace(@"\t", ControlChar.Tab);
                if (text.Contains(Environment.NewLine))
                    lines = text.Split(new string[] {Environment.NewLine}, StringSplitOptions.None);
                else
                    lines[0] = text;
            }


            // Each line gets its own paragraph only when the document asks for one line per text
            // element and the element is a line.
            if (element.Doc.OneLinePerTextElement && ((element as TextElement).IsLine))
            {
                foreach (var line in lines)
                {
                    var paragraph = new Paragraph(m_doc);

                    // A cell parent with a defined horizontal alignment overrides the element's
                    // own alignment.
                    paragraph.ParagraphFormat.Alignment = element.ParentElement is CellElement
                                                          && element.ParentElement.Format.HorizontalAlignment != HAlign.NotDefined
                                                              ? TSFormatAlignToParagraphAlign(
                                                                  element.ParentElement.Format.HorizontalAlignment)
                                                              : TSFormatAlignToParagraphAlign(
                                                                  element.Format.HorizontalAlignment);

                    var run = new Run(m_doc, line);

                    RendererFactory.FontToAsposeWordFont(run.Font, element.Format, element.Doc);
                    paragraph.Runs.Add(run);

                    paragraph.ParagraphFormat.Shading.BackgroundPatternColor =
                        element.Format.BackColor;
                    // Paragraphs are appended to the document only for a root element; otherwise
                    // the parent places them through GetNodes.
                    if (element.ParentElement == null)
                    {
                        m_doc.Sections[m_doc.Sections.Count - 1].Body.ChildNodes.Add(paragraph);
                    }


                    m_nodes.Add(paragraph);
                }
            }
            else
            {
                int i = 1;
                string line;
                Run run;

                foreach (var text in lines)
                {
                    line = text;
                    // Every line except the last carries a trailing \r\n inside its run.
                    if (i < lines.Length)
                        line += "\r\n";

                    run = new Run(m_doc, line);
                    RendererFactory.FontToAsposeWordFont(run.Font, element.Format, element.Doc);
                    i++;
                    m_nodes.Add(run);
                }

                // For a root element, the runs are wrapped in a new paragraph at the end of the
                // last section.
                if ((element.ParentElement == null))
                {
                    var paragraph = new Paragraph(m_doc);
                    foreach (var node in m_nodes)
                    {
                        paragraph.ChildNodes.Add(node);
                    }

                    m_doc.Sections[m_doc.Sections.Count - 1].Body.ChildNodes.Add(paragraph);
                }
            }
        }

#endregion

        public IList<Node> GetNodes()
        {
            return m_nodes;
        }

        /// <summary>
        /// Unmapped values, NotDefined included, fall back to left alignment.
        /// </summary>
        private ParagraphAlignment TSFormatAlignToParagraphAlign(HAlign tsFormatAlign)
        {
            switch (tsFormatAlign)
            {
                case HAlign.Left:
                    return ParagraphAlignment.Left;
                case HAlign.Centered:
                    return ParagraphAlignment.Center;
                case HAlign.Right:
                    return ParagraphAlignment.Right;
                default:
                    return ParagraphAlignment.Left;
            }
        }
    }
}
