// Stand-in for C1.C1Preview.TableVectorGroupCollection (ComponentOne C1Preview, not served): the row
// groups of a RenderTable, found or made by first row and count.
using System.Collections.ObjectModel;
using System.Linq;

namespace C1.C1Preview
{
    public class TableVectorGroupCollection : Collection<TableVectorGroup>
    {
        public TableVectorGroup this[int startIndex, int count]
        {
            get
            {
                var group = this.FirstOrDefault(g => g.StartIndex == startIndex && g.Count == count);
                if (group == null)
                {
                    group = new TableVectorGroup(startIndex, count);
                    Add(group);
                }
                return group;
            }
        }
    }
}
