// Stand-in for ComponentOne C1FlexGrid: subtotals: a node row above each group of rows with the same
// value in the group column (up to groupOn), captioned with that value and holding the aggregate of
// the total column (none with None); Clear removes the subtotal rows.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        public void Subtotal(AggregateEnum function)
        {
            if (function != AggregateEnum.Clear) return;
            for (int r = Rows.Count - 1; r >= Rows.Fixed; r--)
                if (Rows[r].IsSubtotal) Rows.RemoveRange(r, 1);
        }

        public void Subtotal(AggregateEnum function, int level, int groupOn, int totalOn, string caption)
        {
            if (function == AggregateEnum.Clear)
            {
                Subtotal(function);
                return;
            }
            CellStyle style = Styles[(CellStyleEnum)Math.Min((int)CellStyleEnum.Subtotal0 + Math.Max(level, 0), (int)CellStyleEnum.Subtotal5)];
            int r = Rows.Fixed;
            while (r < Rows.Count)
            {
                if (Rows[r].IsSubtotal) { r++; continue; }
                string key = GroupKey(r, groupOn);
                int end = r;
                double total = 0;
                int count = 0;
                while (end < Rows.Count && !Rows[end].IsSubtotal && GroupKey(end, groupOn) == key)
                {
                    double value;
                    if (double.TryParse(Convert.ToString(GetData(end, totalOn), CultureInfo.CurrentCulture), out value)) total += value;
                    count++;
                    end++;
                }
                Row node = Rows.Insert(r);
                node.IsSubtotal = true;
                node.IsNode = true;
                node.Node.Level = level;
                node.Style = style;
                int captionCol = Math.Max(groupOn, Cols.Fixed);
                SetData(r, captionCol, string.Format(caption ?? "{0}", GetDataDisplay(r + 1, groupOn)));
                // Only Sum, Count and Average fill the total cell in this stub; other functions,
                // such as Max or Min, leave it empty, whereas C1FlexGrid computes them.
                if (function == AggregateEnum.Sum) SetData(r, totalOn, total);
                else if (function == AggregateEnum.Count) SetData(r, totalOn, count);
                else if (function == AggregateEnum.Average) SetData(r, totalOn, count == 0 ? 0 : total / count);
                r = end + 1;
            }
        }

        private string GroupKey(int row, int groupOn)
        {
            var parts = new List<string>();
            for (int c = Cols.Fixed; c <= groupOn && c < Cols.Count; c++) parts.Add(GetDataDisplay(row, c));
            return string.Join("\u0001", parts);
        }
    }
}
