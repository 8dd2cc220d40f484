using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Matrix
{
    /// <summary>Builds matrix plans from items.</summary>
    public static class MatrixplanExtensions
    {
        /// <summary>A plan with a row per distinct row key and a column per distinct column key of the items (in key order), each cell the numbers of its items added up with the function.</summary>
        public static Matrixplan<TRow, TCol, T> Matrixplan<TSource, TRow, TCol, T>(this IEnumerable<TSource> items, Func<TSource, TRow> rowKey, Func<TSource, TCol> columnKey, Func<TSource, T, T> add)
        {
            List<TSource> list = items.ToList();
            var plan = new Matrixplan<TRow, TCol, T>(list.Select(rowKey).Distinct().OrderBy(k => k), list.Select(columnKey).Distinct().OrderBy(k => k));
            foreach (TSource item in list)
            {
                TRow row = rowKey(item);
                TCol column = columnKey(item);
                plan[row, column] = add(item, plan[row, column]);
            }
            return plan;
        }
    }
}
