// Stand-in for Aspose.Words (not to be had): writes text, fields, breaks, tables and images at a
// cursor in a document. Font is used for new text; ParagraphFormat is the current paragraph's;
// CellFormat and RowFormat are the current cell's and row's and are carried on to new ones.
using System.Drawing;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;

namespace Aspose.Words
{
    public class DocumentBuilder
    {
        private Paragraph m_paragraph;
        private Node m_node;
        private Font m_font = new Font();
        private CellFormat m_cellFormat = new CellFormat();
        private RowFormat m_rowFormat = new RowFormat();
        private Table m_table;
        private Row m_row;
        private Paragraph m_afterTable;

        public DocumentBuilder(Document doc)
        {
            Document = doc;
            MoveToDocumentStart();
        }

        public Document Document { get; private set; }

        public Paragraph CurrentParagraph
        {
            get { return m_paragraph; }
        }

        public Section CurrentSection
        {
            get { return (Section)m_paragraph.GetAncestor(NodeType.Section); }
        }

        public PageSetup PageSetup
        {
            get { return CurrentSection.PageSetup; }
        }

        public Font Font
        {
            get { return m_font; }
        }

        public bool Bold
        {
            get { return m_font.Bold; }
            set { m_font.Bold = value; }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return m_paragraph.ParagraphFormat; }
        }

        public CellFormat CellFormat
        {
            get { return m_cellFormat; }
        }

        public RowFormat RowFormat
        {
            get { return m_rowFormat; }
        }

        public void MoveToDocumentStart()
        {
            Body body = Document.FirstSection.Body;
            MoveToStory(body);
            m_paragraph = body.FirstParagraph;
            m_node = m_paragraph.FirstChild;
        }

        public void MoveToDocumentEnd()
        {
            MoveToStory(Document.LastSection.Body);
        }

        public void MoveToHeaderFooter(HeaderFooterType headerFooterType)
        {
            Section section = CurrentSection;
            HeaderFooter headerFooter = section.HeadersFooters[headerFooterType];
            if (headerFooter == null)
            {
                headerFooter = new HeaderFooter(Document, headerFooterType);
                section.AppendChild(headerFooter);
            }
            MoveToStory(headerFooter);
        }

        /// <summary>To the end of a paragraph, or before an inline node.</summary>
        public void MoveTo(Node node)
        {
            if (node is Paragraph)
            {
                m_paragraph = (Paragraph)node;
                m_node = null;
            }
            else
            {
                m_paragraph = (Paragraph)node.GetAncestor(NodeType.Paragraph);
                m_node = node;
            }
        }

        /// <summary>Puts the cursor right after the field's end (isAfter) or before its start.</summary>
        public void MoveToField(Field field, bool isAfter)
        {
            Node anchor = isAfter ? (Node)field.End : field.Start;
            m_paragraph = (Paragraph)anchor.GetAncestor(NodeType.Paragraph);
            CompositeNode parent = anchor.ParentNode;
            int index = parent.IndexOf(anchor) + (isAfter ? 1 : 0);
            m_node = index < parent.Count ? parent.m_children[index] : null;
        }

        /// <summary>Takes the merge field out and puts the cursor at its place; false when there is none.</summary>
        public bool MoveToMergeField(string fieldName)
        {
            FieldStart start = MailMerging.MailMerge.MergeFields(Document.Descendants())
                .FirstOrDefault(f => string.Equals(MailMerging.MailMerge.FieldName(f), fieldName, System.StringComparison.OrdinalIgnoreCase));
            if (start == null)
                return false;
            CompositeNode parent = start.ParentNode;
            int index = parent.IndexOf(start);
            start.GetField().Remove();
            m_paragraph = (Paragraph)(parent as Paragraph ?? parent.GetAncestor(NodeType.Paragraph));
            m_node = index < parent.Count ? parent.m_children[index] : null;
            return true;
        }

        private void MoveToStory(Story story)
        {
            Paragraph last = story.LastChild as Paragraph;
            if (last == null)
            {
                last = new Paragraph(Document);
                story.AppendChild(last);
            }
            m_paragraph = last;
            m_node = null;
        }

        private void InsertInline(Node node)
        {
            if (m_node != null && m_node.ParentNode == m_paragraph)
                m_paragraph.InsertBefore(node, m_node);
            else
                m_paragraph.AppendChild(node);
        }

        private Run NewRun(string text)
        {
            var run = new Run(Document, text);
            run.SetFont(m_font.Clone());
            return run;
        }

        /// <summary>Writes text; line feeds and carriage returns start new paragraphs.</summary>
        public void Write(string text)
        {
            string[] parts = (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0)
                    InsertParagraph();
                if (parts[i].Length > 0)
                    InsertInline(NewRun(parts[i]));
            }
        }

        public void Writeln()
        {
            InsertParagraph();
        }

        public void Writeln(string text)
        {
            Write(text);
            InsertParagraph();
        }

        /// <summary>Splits the paragraph at the cursor; the cursor goes to the new paragraph.</summary>
        public Paragraph InsertParagraph()
        {
            var paragraph = new Paragraph(Document);
            paragraph.SetFormat(m_paragraph.ParagraphFormat.Clone());
            if (m_node != null && m_node.ParentNode == m_paragraph)
            {
                int index = m_paragraph.IndexOf(m_node);
                foreach (Node n in m_paragraph.m_children.Skip(index).ToList())
                    paragraph.AppendChild(n);
            }
            m_paragraph.ParentNode.InsertAfter(paragraph, m_paragraph);
            m_paragraph = paragraph;
            m_node = paragraph.FirstChild;
            return paragraph;
        }

        public void InsertBreak(BreakType breakType)
        {
            switch (breakType)
            {
                case BreakType.ParagraphBreak:
                    InsertParagraph();
                    break;
                case BreakType.LineBreak:
                    InsertInline(NewRun(ControlChar.LineBreak));
                    break;
                case BreakType.PageBreak:
                    InsertInline(NewRun(ControlChar.PageBreak));
                    break;
                case BreakType.ColumnBreak:
                    InsertInline(NewRun(ControlChar.ColumnBreak));
                    break;
                default:
                    Section current = CurrentSection;
                    var section = (Section)current.Clone(false);
                    // Every section break other than the continuous one gives SectionStart.NewPage
                    // here, so even-page, odd-page and new-column breaks lose their kind, which
                    // Aspose.Words keeps.
                    section.PageSetup.SectionStart = breakType == BreakType.SectionBreakContinuous ? SectionStart.Continuous : SectionStart.NewPage;
                    var body = new Body(Document);
                    section.AppendChild(body);
                    var paragraph = new Paragraph(Document);
                    paragraph.SetFormat(m_paragraph.ParagraphFormat.Clone());
                    body.AppendChild(paragraph);
                    if (m_paragraph.ParentNode == current.Body)
                        foreach (Node n in current.Body.m_children.Skip(current.Body.IndexOf(m_paragraph) + 1).ToList())
                            body.AppendChild(n);
                    Document.InsertAfter(section, current);
                    m_paragraph = paragraph;
                    m_node = null;
                    break;
            }
        }

        public Field InsertField(string fieldCode)
        {
            return InsertField(fieldCode, null);
        }

        /// <summary>Inserts a field; without a value the stand-in computes the result it can (see Field.Update).</summary>
        public Field InsertField(string fieldCode, string fieldValue)
        {
            FieldType type = Field.TypeFromCode(fieldCode);
            var start = new FieldStart(Document, type);
            start.SetFont(m_font.Clone());
            InsertInline(start);
            InsertInline(NewRun(fieldCode));
            var separator = new FieldSeparator(Document, type);
            separator.SetFont(m_font.Clone());
            InsertInline(separator);
            if (!string.IsNullOrEmpty(fieldValue))
                InsertInline(NewRun(fieldValue));
            var end = new FieldEnd(Document, type);
            end.SetFont(m_font.Clone());
            InsertInline(end);
            Field field = start.GetField();
            if (fieldValue == null)
                field.Update();
            return field;
        }

        public Table StartTable()
        {
            m_table = new Table(Document);
            CompositeNode story = m_paragraph.ParentNode;
            if (!m_paragraph.HasChildNodes)
            {
                story.InsertBefore(m_table, m_paragraph);
                m_afterTable = m_paragraph;
            }
            else
            {
                story.InsertAfter(m_table, m_paragraph);
                m_afterTable = new Paragraph(Document);
                m_afterTable.SetFormat(m_paragraph.ParagraphFormat.Clone());
                story.InsertAfter(m_afterTable, m_table);
            }
            m_row = null;
            return m_table;
        }

        public Cell InsertCell()
        {
            if (m_table == null)
                StartTable();
            ParagraphFormat paragraphFormat = m_paragraph.ParagraphFormat.Clone();
            if (m_row == null)
            {
                m_row = new Row(Document);
                m_row.SetFormat(m_rowFormat.Clone());
                m_rowFormat = m_row.RowFormat;
                m_table.AppendChild(m_row);
            }
            var cell = new Cell(Document);
            cell.SetFormat(m_cellFormat.Clone());
            m_cellFormat = cell.CellFormat;
            m_row.AppendChild(cell);
            var paragraph = new Paragraph(Document);
            paragraph.SetFormat(paragraphFormat);
            cell.AppendChild(paragraph);
            m_paragraph = paragraph;
            m_node = null;
            return cell;
        }

        public Row EndRow()
        {
            Row row = m_row;
            m_row = null;
            return row;
        }

        public Table EndTable()
        {
            Table table = m_table;
            m_table = null;
            m_row = null;
            if (m_afterTable != null)
            {
                ParagraphFormat format = m_paragraph.ParagraphFormat.Clone();
                m_paragraph = m_afterTable;
                m_paragraph.SetFormat(format);
                m_node = null;
            }
            return table;
        }

        /// <summary>Inserts the image inline, sized in points.</summary>
        public Shape InsertImage(Image image, double width, double height)
        {
            var shape = new Shape(Document, ShapeType.Image) { Width = width, Height = height };
            shape.ImageData.SetImage(image);
            InsertInline(shape);
            return shape;
        }
    }
}
