// Stand-in for C1.C1Preview.ColumnDef and ColumnDefCollection (ComponentOne C1Preview, not served):
// the columns a page layout lays the body out in.
using System.Collections.Generic;

namespace C1.C1Preview
{
    public class ColumnDef
    {
    }

    public class ColumnDefCollection : List<ColumnDef>
    {
        /// <summary>Adds a column of automatic width.</summary>
        public ColumnDef Add()
        {
            var column = new ColumnDef();
            Add(column);
            return column;
        }
    }
}
