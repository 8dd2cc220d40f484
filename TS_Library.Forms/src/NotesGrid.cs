using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Library.Forms.Works
{
	/// <summary>
	/// Represents a C1FlexGrid whose fixed rows merge each even column with the column after it.
	/// </summary>
	public class NotesGrid : C1FlexGrid
	{
		public override CellRange GetMergedRange(int row, int col, bool clip)
		{
			// Only even columns in header rows report a merge, so column 2 covers columns 2 and 3;
			// an odd column falls through to the base merge.
			if (Rows.Fixed > 0 && row < Rows.Fixed && col % 2 == 0)
				return new CellRange { c1 = col, c2 = col+1, r1 = row, r2 = row };

			return base.GetMergedRange(row, col, clip);
		}
	}
}
