/*
 * Grid that merges each node row across all columns so its caption spans the row, except rows
 * whose UserData is a contract/cast tuple.
 */
using System;
using System.ComponentModel;
using C1.Win.C1FlexGrid;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Perso.Forms;
 
namespace Jalbeno.Chor.Forms
{
    [ToolboxItem(false)]
    public class EnsembleCastBonusFlexGrid : C1FlexGrid
    {
        public override CellRange GetMergedRange(int row, int col, bool clip)
        {
            var currentRow = this.Rows[row];

            if (currentRow.IsNode && (currentRow.UserData as Tuple<ts_DataPersContractPerso, ts_DataBesetzungData>) == null)
            {
                return new CellRange()
                {
                    r1 = row,
                    r2 = row,
                    c1 = 0,
                    c2 = this.Cols.Count - 1
                };
            }

            // Every other row uses the grid's normal merge rules.
            return base.GetMergedRange(row, col, clip);
        }
    }
}
