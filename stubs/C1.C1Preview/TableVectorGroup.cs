// Stand-in for C1.C1Preview.TableVectorGroup (ComponentOne C1Preview, not served): a run of rows of
// a RenderTable that can repeat as the table's header.
namespace C1.C1Preview
{
    public class TableVectorGroup
    {
        public TableVectorGroup(int startIndex, int count)
        {
            StartIndex = startIndex;
            Count = count;
        }

        public int StartIndex { get; }
        public int Count { get; }
        public bool PageHeader { get; set; }
        public TableHeaderEnum Header { get; set; }
        public SplitBehaviorEnum SplitBehavior { get; set; }
    }
}
