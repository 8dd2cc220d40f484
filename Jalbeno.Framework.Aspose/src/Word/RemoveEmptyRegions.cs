using System;
using System.Collections;
using Aspose.Words;
using Aspose.Words.Fields;
using Aspose.Words.Tables;

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// Ersetzte bei mail merges mit Optional Region Felder, wenn die region leer ist
    /// </summary>
    public class RemoveEmptyRegions : DocumentVisitor
    {
        /// <summary>
        /// A merge field whose code contains this text anywhere, case-insensitive, opens a region,
        /// so "TableStart:Orders" counts.
        /// </summary>
        private const string StartRegionText = "tablestart";
        private const string EndRegionText = "tableend";

        /// <summary>
        /// Holds the code of each open merge field so VisitFieldEnd can tell which field it is
        /// closing; start and end must pair up in order.
        /// </summary>
        private readonly Stack mFieldStack = new Stack();
        private Cell mStartCell;
        private readonly bool mRemoveParentContainer;
        /// <summary>
        /// Nesting depth of open regions; any value above zero means nodes being visited lie inside
        /// a region and are deleted.
        /// </summary>
        private int mRegionDepth;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveEmptyRegions"/> class.
        /// </summary>
        public RemoveEmptyRegions()
            : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveEmptyRegions"/> class.
        /// </summary>
        /// <param name="removeContainer">if set to <c>true</c> [remove container].</param>
        public RemoveEmptyRegions(bool removeContainer)
        {
            mRemoveParentContainer = removeContainer;
        }

        /// <summary>
        /// Visits the field start node.
        /// </summary>
        /// <param name="fieldStart">The field start node.</param>
        /// <returns>Kontroll aktion</returns>
        public override VisitorAction VisitFieldStart(FieldStart fieldStart)
        {
            if (fieldStart.FieldType == FieldType.FieldMergeField)
            {
                string fieldCode = GetFieldCode(fieldStart);
                mFieldStack.Push(fieldCode);
                // The cell is recorded only for the outermost region, so nested regions never
                // overwrite the cell used for row or table removal.
                if (fieldCode.ToLower().Contains(StartRegionText))
                {
                    if (IsAtOuterRegion())
                    {
                        if (IsInsideTable(fieldStart))
                        {
                            mStartCell = (Cell)fieldStart.GetAncestor(NodeType.Cell);
                        }
                    }

                    // Depth goes up after the start field is pushed, so the region's own start
                    // field is already counted as inside and gets removed below.
                    mRegionDepth++;
                }
            }

            if (IsInsideRegion())
                fieldStart.Remove();

            return VisitorAction.Continue;
        }

        /// <summary>
        /// Visits the field end node.
        /// </summary>
        /// <param name="fieldEnd">The field end node.</param>
        /// <returns>Kontroll aktion</returns>
        public override VisitorAction VisitFieldEnd(FieldEnd fieldEnd)
        {
            if (fieldEnd.FieldType == FieldType.FieldMergeField)
            {
                // Pops only for merge fields, mirroring the push in VisitFieldStart; other field
                // types never touch the stack.
                string fieldCode = (string)mFieldStack.Pop();
                if (fieldCode.ToLower().Contains(EndRegionText))
                {
                    // Depth falls before the outer check, so the closing end of the outermost
                    // region leads to removing its row, table or paragraph.
                    mRegionDepth--;
                    if (IsAtOuterRegion())
                    {
                        if (IsInsideTable(fieldEnd))
                        {
                            if (mRemoveParentContainer)
                            {
                                // When start and end share a row, only that row goes; when they
                                // span rows, the whole table is removed.
                                if (mStartCell.ParentRow.Equals(fieldEnd.GetAncestor(NodeType.Row)))
                                {
                                    mStartCell.ParentRow.Remove();
                                }
                                else
                                {
                                    mStartCell.ParentRow.ParentTable.Remove();
                                }
                            }
                        }

                        // The paragraph holding the outermost end field is removed even outside
                        // tables, taking the leftover end field with it.
                        fieldEnd.ParentParagraph.Remove();
                    }
                }

                if (IsInsideRegion())
                    fieldEnd.Remove();
            }

            return VisitorAction.Continue;
        }

        /// <summary>
        /// Visits the field separator node.
        /// </summary>
        /// <param name="fieldSeparator">The field separator node.</param>
        /// <returns>Kontroll aktion</returns>
        public override VisitorAction VisitFieldSeparator(FieldSeparator fieldSeparator)
        {
            if (IsInsideRegion())
                fieldSeparator.Remove();

            return VisitorAction.Continue;
        }

        /// <summary>
        /// Visits the paragraph end.
        /// </summary>
        /// <param name="paragraph">The paragraph.</param>
        /// <returns>Kontroll aktion</returns>
        public override VisitorAction VisitParagraphEnd(Paragraph paragraph)
        {
            if (IsInsideRegion())
                paragraph.Remove();

            return VisitorAction.Continue;
        }

        /// <summary>
        /// Visites the run.
        /// </summary>
        /// <param name="run">The run.</param>
        /// <returns>Kontroll aktion</returns>
        public override VisitorAction VisitRun(Run run)
        {
            if (IsInsideRegion())
                run.Remove();

            return VisitorAction.Continue;
        }

        /// <summary>
        /// Visites the table.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <returns>Kontroll aktion</returns>
        public override VisitorAction VisitTableStart(Table table)
        {
            if (IsInsideRegion())
                table.Remove();

            return VisitorAction.Continue;
        }

        /// <summary>
        /// Liest den merge code aus einen feldstart aus.
        /// </summary>
        /// <param name="fieldStart">The field start.</param>
        /// <returns>Merge code</returns>
        private string GetFieldCode(FieldStart fieldStart)
        {
            System.Text.StringBuilder fieldCode = new System.Text.StringBuilder();
            // Collects only the field code, stopping at the separator or end so the displayed
            // result text is not included.
            for (Node curNode = fieldStart; curNode != null && curNode.NodeType != NodeType.FieldEnd && curNode.NodeType != NodeType.FieldSeparator; curNode = curNode.NextPreOrder(curNode.Document))
            {
                if (curNode.NodeType == NodeType.Run)
                {
                    fieldCode.Append(curNode.GetText());
                }
            }

            return fieldCode.ToString();
        }

        /// <summary>
        /// Gets a value indicating whether the node is inside a table.
        /// </summary>
        /// <param name="node">The node to check.</param>
        /// <returns>
        /// 	<c>true</c> if the node is inside a table; otherwise, <c>false</c>.
        /// </returns>
        private bool IsInsideTable(Node node)
        {
            return node.GetAncestor(NodeType.Table) != null;
        }

        /// <summary>
        /// Gets a value indicating whether the DocumentVisitor is inside a region.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if inside region; otherwise, <c>false</c>.
        /// </returns>
        private bool IsInsideRegion()
        {
            return mRegionDepth > 0;
        }

        /// <summary>
        /// Gets a value indicating whether the DocumentVisitor is at the outside of an region.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if at the outside of region; otherwise, <c>false</c>.
        /// </returns>
        private bool IsAtOuterRegion()
        {
            return mRegionDepth == 0;
        }
    }
}
