// Stand-in for Aspose.Words (not to be had): the mail merge of MERGEFIELD fields.
// Execute fills the fields outside regions, repeating the document per record; ExecuteWithRegions
// repeats the first region "TableStart:name" .. "TableEnd:name" (rows of a table, or paragraphs)
// once per record, nested regions from the child data sources.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Aspose.Words.Drawing;
using Aspose.Words.Fields;
using Aspose.Words.Tables;

namespace Aspose.Words.MailMerging
{
    public class MailMerge
    {
        private const string TableStart = "TableStart:";
        private const string TableEnd = "TableEnd:";
        private const string ImagePrefix = "Image:";
        private readonly Document m_doc;

        internal MailMerge(Document doc)
        {
            m_doc = doc;
        }

        public MailMergeCleanupOptions CleanupOptions { get; set; }
        public IFieldMergingCallback FieldMergingCallback { get; set; }

        /// <summary>The names of all merge fields, as written in the document.</summary>
        public string[] GetFieldNames()
        {
            return MergeFields(m_doc.Descendants()).Select(f => FieldName(f)).ToArray();
        }

        public void Execute(IMailMergeDataSource dataSource)
        {
            var template = m_doc.Sections.ToArray().Select(s => s.Clone(true)).ToList();
            int record = 0;
            while (dataSource.MoveNext())
            {
                List<Node> nodes;
                if (record == 0)
                    nodes = m_doc.m_children.ToList();
                else
                {
                    nodes = template.Select(s => m_doc.ImportNode(s, true)).ToList();
                    foreach (Node n in nodes)
                        m_doc.AppendChild(n);
                }
                MergeFieldsIn(nodes, dataSource, record, true);
                record++;
            }
        }

        public void ExecuteWithRegions(IMailMergeDataSource dataSource)
        {
            var start = MergeFields(m_doc.Descendants()).FirstOrDefault(f => IsRegionMark(f, TableStart, dataSource.TableName));
            if (start != null)
                MergeRegion(start, dataSource);
        }

        private void MergeRegion(FieldStart start, IMailMergeDataSource dataSource)
        {
            string name = FieldName(start).Substring(TableStart.Length);
            var end = MergeFields(Following(start)).FirstOrDefault(f => IsRegionMark(f, TableEnd, name));
            if (end == null)
                throw new InvalidOperationException("Mail merge region '" + name + "' has no end.");
            List<Node> region = RegionNodes(start, end);
            Node anchor = region[0];
            CompositeNode parent = anchor.ParentNode;
            var template = region.Select(n => n.Clone(true)).ToList();
            int record = 0;
            while (dataSource.MoveNext())
            {
                var copies = template.Select(n => m_doc.ImportNode(n, true)).ToList();
                foreach (Node copy in copies)
                    parent.InsertBefore(copy, anchor);
                foreach (FieldStart mark in MergeFields(Within(copies)).Where(f => IsRegionMark(f, TableStart, name) || IsRegionMark(f, TableEnd, name)).ToList())
                    RemoveField(mark);
                // nested regions first, then the fields of this record
                FieldStart nested;
                while ((nested = FirstNestedRegion(copies)) != null)
                {
                    string childName = FieldName(nested).Substring(TableStart.Length);
                    IMailMergeDataSource child = dataSource.GetChildDataSource(childName);
                    if (child != null)
                        MergeRegion(nested, child);
                    else
                        RemoveRegion(nested, childName);
                }
                MergeFieldsIn(copies, dataSource, record, false);
                record++;
            }
            foreach (Node n in region)
                n.Remove();
        }

        private FieldStart FirstNestedRegion(List<Node> nodes)
        {
            return MergeFields(Within(nodes.Where(n => n.ParentNode != null))).FirstOrDefault(f => FieldName(f).StartsWith(TableStart, StringComparison.OrdinalIgnoreCase));
        }

        private void RemoveRegion(FieldStart start, string name)
        {
            var end = MergeFields(Following(start)).FirstOrDefault(f => IsRegionMark(f, TableEnd, name));
            if (end == null)
                RemoveField(start);
            else
                foreach (Node n in RegionNodes(start, end))
                    n.Remove();
        }

        /// <summary>The rows of a table region, or the paragraphs (and tables) of the story from the start's to the end's paragraph.</summary>
        private static List<Node> RegionNodes(FieldStart start, FieldStart end)
        {
            var startRow = (Row)start.GetAncestor(NodeType.Row);
            var endRow = (Row)end.GetAncestor(NodeType.Row);
            if (startRow != null && endRow != null && startRow.ParentNode == endRow.ParentNode)
            {
                var rows = startRow.ParentNode.m_children;
                return rows.GetRange(rows.IndexOf(startRow), rows.IndexOf(endRow) - rows.IndexOf(startRow) + 1);
            }
            var startParagraph = start.GetAncestor(NodeType.Paragraph);
            var endParagraph = end.GetAncestor(NodeType.Paragraph);
            if (startParagraph != null && endParagraph != null && startParagraph.ParentNode == endParagraph.ParentNode)
            {
                var blocks = startParagraph.ParentNode.m_children;
                int first = blocks.IndexOf(startParagraph), last = blocks.IndexOf(endParagraph);
                return blocks.GetRange(first, last - first + 1);
            }
            Node a = start, b = (Node)end.GetField().End ?? end;
            var ancestorsOfB = new HashSet<Node>();
            for (Node n = b; n != null; n = n.ParentNode) ancestorsOfB.Add(n);
            CompositeNode common = a.ParentNode;
            while (!ancestorsOfB.Contains(common)) common = common.ParentNode;
            while (a.ParentNode != common) a = a.ParentNode;
            while (b.ParentNode != common) b = b.ParentNode;
            int ia = common.m_children.IndexOf(a), ib = common.m_children.IndexOf(b);
            return common.m_children.GetRange(ia, ib - ia + 1);
        }

        /// <summary>Fills the merge fields of the nodes (outside regions) from the current record.</summary>
        private void MergeFieldsIn(IEnumerable<Node> nodes, IMailMergeDataSource dataSource, int record, bool skipRegions)
        {
            var fields = new List<FieldStart>();
            int depth = 0;
            foreach (FieldStart f in MergeFields(Within(nodes)))
            {
                string name = FieldName(f);
                if (name.StartsWith(TableStart, StringComparison.OrdinalIgnoreCase)) { depth++; continue; }
                if (name.StartsWith(TableEnd, StringComparison.OrdinalIgnoreCase)) { depth--; continue; }
                if (!skipRegions || depth == 0)
                    fields.Add(f);
            }
            var touched = new HashSet<Paragraph>();
            foreach (FieldStart f in fields)
            {
                if (f.ParentNode == null)
                    continue;
                Paragraph p = f.ParentParagraph;
                MergeField(f, dataSource, record);
                if (p != null)
                    touched.Add(p);
            }
            // Only RemoveEmptyParagraphs and RemoveUnusedFields are checked in this stub; other
            // CleanupOptions flags, such as RemoveContainingFields or RemoveUnusedRegions, have no
            // effect here, unlike Aspose.Words.
            if ((CleanupOptions & MailMergeCleanupOptions.RemoveEmptyParagraphs) != 0)
                foreach (Paragraph p in touched)
                    if (p.ParentNode != null && p.GetText().Trim().Length == 0 && !p.Descendants().OfType<Shape>().Any())
                        p.Remove();
        }

        private void MergeField(FieldStart start, IMailMergeDataSource dataSource, int record)
        {
            Field field = start.GetField();
            string documentName = FieldName(start);
            bool isImage = documentName.StartsWith(ImagePrefix, StringComparison.OrdinalIgnoreCase);
            string name = isImage ? documentName.Substring(ImagePrefix.Length) : documentName;
            object value;
            bool found = dataSource.GetValue(name, out value);
            if (!found)
                value = null;
            if (isImage)
            {
                var args = new ImageFieldMergingArgs(m_doc, dataSource.TableName, record, field, name, documentName, value);
                if (FieldMergingCallback != null)
                    FieldMergingCallback.ImageFieldMerging(args);
                if (start.ParentNode == null)
                    return;
                Image image = args.Image;
                if (image == null && args.ImageStream != null)
                    image = Image.FromStream(args.ImageStream);
                if (image == null && args.FieldValue is byte[])
                    image = Image.FromStream(new MemoryStream((byte[])args.FieldValue));
                if (image == null)
                {
                    if (found)
                        field.Remove();
                    return;
                }
                var shape = new Shape(m_doc, ShapeType.Image);
                shape.ImageData.SetImage(image);
                shape.Width = args.ImageWidth != null ? args.ImageWidth.Value : ConvertUtil.PixelToPoint(image.Width);
                shape.Height = args.ImageHeight != null ? args.ImageHeight.Value : ConvertUtil.PixelToPoint(image.Height);
                start.ParentNode.InsertBefore(shape, start);
                field.Remove();
                return;
            }
            var textArgs = new FieldMergingArgs(m_doc, dataSource.TableName, record, field, name, documentName, value);
            if (FieldMergingCallback != null)
                FieldMergingCallback.FieldMerging(textArgs);
            if (start.ParentNode == null)
                return;
            if (!found && textArgs.Text == null)
            {
                if ((CleanupOptions & MailMergeCleanupOptions.RemoveUnusedFields) != 0)
                    field.Remove();
                return;
            }
            // The value becomes plain Convert.ToString text, so switches in the field code such as
            // \# or \@ are ignored in this stub, whereas Aspose.Words formats the merged value by
            // those switches.
            string text = textArgs.Text ?? Convert.ToString(textArgs.FieldValue);
            Font font = field.Separator != null
                ? Within(new Node[] { start.ParentNode }).OfType<Run>().Where(r => IsBetween(r, field.Separator, field.End)).Select(r => r.Font).FirstOrDefault()
                : null;
            CompositeNode parent = start.ParentNode;
            int index = parent.m_children.IndexOf(start);
            field.Remove();
            if (text.Length > 0)
            {
                var run = new Run(m_doc, text);
                run.SetFont((font ?? start.Font).Clone());
                parent.InsertAt(Math.Min(index, parent.m_children.Count), run);
            }
        }

        private static bool IsBetween(Node n, Node from, Node to)
        {
            var p = n.ParentNode;
            if (p == null || from.ParentNode != p || to.ParentNode != p) return false;
            int i = p.m_children.IndexOf(n);
            return i > p.m_children.IndexOf(from) && i < p.m_children.IndexOf(to);
        }

        private static void RemoveField(FieldStart start)
        {
            start.GetField().Remove();
        }

        private bool IsRegionMark(FieldStart f, string kind, string name)
        {
            return string.Equals(FieldName(f), kind + name, StringComparison.OrdinalIgnoreCase);
        }

        private IEnumerable<Node> Following(Node start)
        {
            for (Node n = start.NextPreOrder(m_doc); n != null; n = n.NextPreOrder(m_doc))
                yield return n;
        }

        private static IEnumerable<Node> Within(IEnumerable<Node> nodes)
        {
            foreach (Node node in nodes.ToList())
            {
                yield return node;
                var composite = node as CompositeNode;
                if (composite != null)
                    foreach (Node n in composite.Descendants())
                        yield return n;
            }
        }

        internal static IEnumerable<FieldStart> MergeFields(IEnumerable<Node> nodes)
        {
            return nodes.OfType<FieldStart>().Where(f => f.FieldType == FieldType.FieldMergeField).ToList();
        }

        /// <summary>The name of a MERGEFIELD: the first word after MERGEFIELD (or a quoted name).</summary>
        internal static string FieldName(FieldStart start)
        {
            string code = start.GetField().GetFieldCode().Trim();
            if (code.StartsWith("MERGEFIELD", StringComparison.OrdinalIgnoreCase))
                code = code.Substring("MERGEFIELD".Length).Trim();
            if (code.StartsWith("\""))
            {
                int close = code.IndexOf('"', 1);
                return close > 0 ? code.Substring(1, close - 1) : code.Substring(1);
            }
            int space = code.IndexOfAny(new[] { ' ', '\t' });
            return space < 0 ? code : code.Substring(0, space);
        }
    }
}
