// Stand-in for ComponentOne C1FlexGrid: a column added with its name, caption and type.
using System;

namespace C1.Win.C1FlexGrid
{
    public partial class ColumnCollection
    {
        public Column Add(string name, string caption, Type dataType)
        {
            Column column = Add();
            column.Name = name;
            column.Caption = caption;
            column.DataType = dataType;
            return column;
        }
    }
}
