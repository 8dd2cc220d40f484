using System;
using System.Collections.Generic;
using Aspose.Words;
using Aspose.Words.Fields;
using Aspose.Words.MailMerging;
using Aspose.Words.Properties;
using Aspose.Words.Tables;
using Jalbeno.Framework.Converter;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Framework.Aspose.Word
{
    public class MailMergeHandler : IFieldMergingCallback
    {
        private ConverterFactoryBase m_converterFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="MailMergeHandler"/> class.
        /// </summary>
        /// <param name="converterFactory">The converter factory.</param>
        public MailMergeHandler(ConverterFactoryBase converterFactory)
        {
            m_converterFactory = converterFactory;
        }

        /// <summary>
        /// Fills the table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="converter">The converter.</param>
        private void FillTable(Table table, IConverter converter)
        {
            if (table == null)
            {
                return;
            }

            // The first record is loaded before any row is touched; an empty converter leaves the
            // table unchanged.
            if (!converter.MoveNext())
            {
                return;
            }

            // Each template row is filled in place and a fresh copy of its original is appended
            // below it for the next record, so a row with merge fields grows by one row per
            // record.
            for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
            {
                var sourceRow = table.Rows[rowIndex];
                if (sourceRow == null)
                {
                    continue;
                }
                // The clone is taken before the fields are replaced, so it keeps the merge fields
                // for the next record.
                var newRow = sourceRow.Clone(true) as Row;

                bool rowAdded = false;

                foreach (Cell cell in sourceRow.Cells)
                {
                    CompositeNode compCell = cell;
                    if (FindMergeFields(compCell, converter))
                    {
                        rowAdded = true;
                    }
                }

                // Rows whose cells yield no converter value, such as header rows, are left as they
                // are and not copied.
                if (!rowAdded)
                {
                    continue;
                }

                table.InsertAfter(newRow, sourceRow);

                // When the records run out, the copy just appended is removed again so no unfilled
                // template row is left.
                if (!converter.MoveNext())
                {
                    newRow.Remove();
                }
            }
        }

        private void FillFakeTable(FieldEnd end, IConverter converter)
        {
            var c = end.ParentNode;
            int insertionPoint = 0;
            List<Node> nodes = GetFakeTableNodes(ref c, ref insertionPoint, end, converter.FieldNamePrefix);

            List<Node> newNodes = new List<Node>();

            // The nodes are copied in reverse because each copy is later inserted at the same
            // index, which puts them back in their original order.
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                newNodes.Add(nodes[i].Clone(true));
            }

            // Only records reached by MoveNext here are written, so the template nodes themselves
            // stay unmerged in the document.
            while (converter.MoveNext())
            {
                for (int i = 0; i < newNodes.Count; i++)
                {
                    CompositeNode newNode = newNodes[i].Clone(true) as Paragraph;


                    CompositeNode compCell = newNode;
                    FindMergeFields(compCell, converter);
                    c.ChildNodes.Insert(insertionPoint + 1, newNode);

                }
                // Moves the insertion index past the block just written so the next record's block
                // follows it.
                insertionPoint += newNodes.Count;
            }
        }





        /// <summary>
        /// Gets the fake table nodes.
        /// </summary>
        /// <param name="parentParent">The parent parent.</param>
        /// <param name="nodeindex">The nodeindex.</param>
        /// <param name="end">The end.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private List<Node> GetFakeTableNodes(ref CompositeNode parentParent, ref int nodeindex, FieldEnd end, string name)
        {
            Console.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine);
            List<Node> nodes = new List<Node>();

            bool DocRed = true;

            Node field = end;
            CompositeNode curCon = field.ParentNode;
            var childFieldCodes = curCon.GetChildNodes(NodeType.FieldStart, true);
            while (DocRed)
            {
                nodeindex = curCon.ParentNode.IndexOf(curCon);
                parentParent = curCon.ParentNode;

                foreach (FieldStart fs in childFieldCodes)
                {
                    Console.WriteLine(fs.NextSibling.ToString(SaveFormat.Text));

                    string tempString = "";
                    // The field code is the text between the field start and its separator.
                    for (Node ns1 = fs.NextSibling; ns1.NodeType != NodeType.FieldSeparator; ns1 = ns1.NextSibling)
                        tempString += ns1.ToString(SaveFormat.Text);

                    // The prefix loses its last character before "tablestop" is added; with a
                    // prefix of "order." the marker searched for is "ordertablestop". The field
                    // code is lower-cased, so the prefix must be lower-case to match.
                    if (tempString.ToLower().Contains(name.Left(name.Length - 1) + "tablestop"))
                    {
                        DocRed = false;
                    }
                }
                // Reaching the last sibling stops the walk without adding that node.
                if (curCon.NextSibling == null)
                    break;
                nodes.Add(curCon);
                curCon = curCon.NextSibling as CompositeNode;
                childFieldCodes = curCon.GetChildNodes(NodeType.FieldStart, true);
            }
            return nodes;
        }



        private bool FindMergeFields(CompositeNode n, IConverter converter)
        {
            bool valueFound = false;
            NodeCollection nc = n.GetChildNodes(NodeType.FieldStart, true);

            if (nc.Count > 0)
            {
                // Fields are handled from last to first so that removing a field's nodes does not
                // disturb those not yet visited.
                for (int i = nc.Count - 1; i >= 0; i--)
                {
                    FieldStart fs = nc[i] as FieldStart;
                    if (fs.FieldType == FieldType.FieldMergeField)
                    {
                        Node ns1 = fs.NextSibling;
                        string fieldName = "";
                        for (; ns1.NodeType != NodeType.FieldSeparator; ns1 = ns1.NextSibling)
                            fieldName += ns1.ToString(SaveFormat.Text);

                        fieldName = fieldName.Replace("MERGEFIELD", "").Trim();

                        // Only fields whose code spans more than its first run are rewritten; a
                        // field whose whole code is one run is left unchanged.
                        if (fieldName != fs.NextSibling.ToString(SaveFormat.Text).Trim())
                        {
                            Run run = new Run(fs.Document);

                            // The name is taken up to the first space, or is the whole code when
                            // no space follows the name.
                            int spaceIndex = fieldName.IndexOf(' ');
                            string weirdExeption = spaceIndex < 0 ? fieldName : fieldName.Substring(0, spaceIndex);

                            // Every node between the field start and its end is removed, and the
                            // font of each run is copied onto the new run, so the last run seen
                            // decides its formatting.
                            while (fs.NextSibling.NodeType != NodeType.FieldEnd)
                            {
                                if (fs.NextSibling.NodeType == NodeType.Run)
                                {
                                    Run r = fs.NextSibling as Run;
                                    CopyFont(run, r);
                                }
                                fs.NextSibling.Remove();
                            }
                            fs.NextSibling.Remove();
                            string converterValue;
                            // The result is combined with |= so a single found value is enough for
                            // the whole node to report true.
                            valueFound |= converter.GetValue(weirdExeption, out converterValue, null, null);
                            run.Text = converterValue;

                            fs.ParentParagraph.InsertAfter(run, fs);
                            fs.Remove();
                        }
                    }
                }
            }
            return valueFound;
        }

        private void CopyFont(Run newRun, Run oldRun)
        {
            newRun.Font.AllCaps = oldRun.Font.AllCaps;
            newRun.Font.Bidi = oldRun.Font.Bidi;
            newRun.Font.Bold = oldRun.Font.Bold;
            newRun.Font.BoldBi = oldRun.Font.BoldBi;
            newRun.Font.Color = oldRun.Font.Color;
            newRun.Font.ComplexScript = oldRun.Font.ComplexScript;
            newRun.Font.DoubleStrikeThrough = oldRun.Font.DoubleStrikeThrough;
            newRun.Font.Emboss = oldRun.Font.Emboss;
            newRun.Font.Engrave = oldRun.Font.Engrave;
            newRun.Font.Hidden = oldRun.Font.Hidden;
            newRun.Font.HighlightColor = oldRun.Font.HighlightColor;
            newRun.Font.Italic = oldRun.Font.Italic;
            newRun.Font.ItalicBi = oldRun.Font.ItalicBi;
            newRun.Font.Kerning = oldRun.Font.Kerning;
            newRun.Font.LocaleId = oldRun.Font.LocaleId;
            newRun.Font.LocaleIdBi = oldRun.Font.LocaleIdBi;
            newRun.Font.LocaleIdFarEast = oldRun.Font.LocaleIdFarEast;
            newRun.Font.Name = oldRun.Font.Name;
            newRun.Font.NameAscii = oldRun.Font.NameAscii;
            newRun.Font.NameBi = oldRun.Font.NameBi;
            newRun.Font.NameFarEast = oldRun.Font.NameFarEast;
            newRun.Font.NameOther = oldRun.Font.NameOther;
            newRun.Font.NoProofing = oldRun.Font.NoProofing;
            newRun.Font.Outline = oldRun.Font.Outline;
            newRun.Font.Position = oldRun.Font.Position;
            newRun.Font.Scaling = oldRun.Font.Scaling;
            newRun.Font.Shadow = oldRun.Font.Shadow;
            newRun.Font.Size = oldRun.Font.Size;
            newRun.Font.SizeBi = oldRun.Font.SizeBi;
            newRun.Font.SmallCaps = oldRun.Font.SmallCaps;
            newRun.Font.Spacing = oldRun.Font.Spacing;
            newRun.Font.StrikeThrough = oldRun.Font.StrikeThrough;
            newRun.Font.Style = oldRun.Font.Style;
            newRun.Font.StyleIdentifier = oldRun.Font.StyleIdentifier;
            newRun.Font.StyleName = oldRun.Font.StyleName;
            newRun.Font.Subscript = oldRun.Font.Subscript;
            newRun.Font.Superscript = oldRun.Font.Superscript;
            newRun.Font.TextEffect = oldRun.Font.TextEffect;
            newRun.Font.Underline = oldRun.Font.Underline;
            newRun.Font.UnderlineColor = oldRun.Font.UnderlineColor;
        }

        /// <summary>
        /// Fills the fake table2.
        /// </summary>
        /// <param name="end">The end.</param>
        /// <param name="converter">The converter.</param>
        private void FillFakeTable2(FieldEnd end, IConverter converter)
        {
            var parent = end.ParentNode;
            int insertionPoint = 0;
            List<Node> nodes = GetFakeTableNodes(ref parent, ref insertionPoint, end, converter.FieldNamePrefix);
            List<Node> newNodes = new List<Node>();

            // The copies are taken before any merging so they still hold the merge fields.
            for (int i = 0; i < nodes.Count; i++)
            {
                newNodes.Add(nodes[i].Clone(true));
            }
            while (converter.MoveNext())
            {
                // The list is cleared after each record, so from the second record on a new copy
                // is inserted and filled.
                if (nodes.Count == 0)
                {
                    for (int i = 0; i < newNodes.Count; i++)
                    {
                        nodes.Add(newNodes[i].Clone(true));
                        parent.ChildNodes.Insert(++insertionPoint, nodes[i]);
                    }
                }

                for (int i = 0; i < nodes.Count; i++)
                {
                    CompositeNode compCell = nodes[i] as CompositeNode;
                    FindMergeFields(compCell, converter);
                }

               nodes.Clear();
            }
        }



        #region IFieldMergingCallback Members

        /// <summary>
        /// Called during field merging. Allows the document being merged into to provide data for a
        /// merge field in the template.
        /// </summary>
        /// <param name="args">A <see cref="Aspose.Words.MailMerging.FieldMergingArgs"/> object providing information 
        /// about the merge field.</param>
        /// <remarks>
        ///<para>
        /// Use the <see cref="Aspose.Words.MailMerging.FieldMergingArgs.FieldName"/> and 
        /// <see cref="Aspose.Words.MailMerging.FieldMergingArgs.TableName"/> properties
        /// to determine the merge field being processed and to change the
        /// respective field value using the <see cref="Aspose.Words.MailMerging.FieldMergingArgs.FieldValue"/> property. 
        /// The <see cref="Aspose.Words.MailMerging.FieldMergingArgs.Document"/> and <see cref="Aspose.Words.MailMerging.FieldMergingArgs.Field"/>
        /// properties allow advanced document modification through the Aspose.Words object model.
        /// </para>
        /// </remarks>
        public void FieldMerging(FieldMergingArgs args)
        {
            // Only fields with "tablestart" in their name are handled; all other fields are left
            // to the default merge.
            if (args.DocumentFieldName.ToLower().Contains("tablestart"))
            {
                // The table name is lower-cased, so the factory is asked for a lower-case name.
                var tablename = args.DocumentFieldName.ToLower().Replace("tablestart", "");

                try
                {
                    if (args.Field.End.ParentNode == null)
                    {
                        return;
                    }

                    // The siblings after the start field's container are searched until a Table or
                    // a node whose text contains "tablestop" is reached, whichever comes first.
                    var node = args.Field.End.ParentNode.NextSibling;

                    var found = false;
                    while(!(node is Table) && !found)
                    {
                        if (node == null)
                        {
                            // With neither found, this exception is passed on by the catch below,
                            // so the merge fails instead of leaving the field unfilled.
                            throw new ApplicationException("TableStop missing for " + args.DocumentFieldName);
                        }
                        found = node.GetText().ToLower().Contains("tablestop");
                        if (found) continue;
                        node = node.NextSibling;
                    }
                    var childConverter = m_converterFactory.GetMergeFieldConverter(tablename);

                    if (childConverter != null)
                    {
                        // A Table met first is filled as repeating rows; a stop marker met first
                        // means the block between the markers is repeated as paragraphs.
                        if (!found)
                        {
                            var childTable = node as Table;
                            FillTable(childTable, childConverter);
                        }
                        else
                        {
                            FieldEnd child = args.Field.End;
                            FillFakeTable2(child, childConverter);


                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Called when a field that contains an image file name is encountered during field merging.
        /// This callback is called only for those fields that are specified to be treated as image
        /// fields via the <see cref="Aspose.Words.MailMerging.ImageFieldMergingArgs.ImageFieldNames"/> property.
        /// </summary>
        /// <remarks>
        /// To specify values for other properties of the MERGEFIELD, for example the image dimensions, 
        /// use the <see cref="Aspose.Words.MailMerging.ImageFieldMergingArgs.Field"/> property.
        /// This callback is called for every single merge field in the document that is in the 
        /// <see cref="Aspose.Words.MailMerging.ImageFieldMergingArgs.ImageFieldNames"/> list.
        /// To obtain the image (a file name or a stream) for the current merge field, use the
        /// <see cref="Aspose.Words.MailMerging.ImageFieldMergingArgs.FieldValue"/> property.
        /// If the callback implementation provides a stream, remember to open it in the callback,
        /// read it anywhere between getting and processing the <see cref="Aspose.Words.MailMerging.ImageFieldMergingArgs.ImageStream"/>
        /// property and closing the <see cref="Aspose.Words.MailMerging.FieldMergingCallback.ImageFieldMerging"/>
        /// event, after which the stream is closed automatically.
        /// </remarks>
        /// <param name="args">A <see cref="Aspose.Words.MailMerging.FieldMergingArgs"/> object providing information 
        /// about the merge field.</param> 
        public void ImageFieldMerging(ImageFieldMergingArgs args)
        {
        }
        #endregion
    }
}
