namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// Defines a number of useful methods for the grid manager in general.
    /// </summary>
    public static class GridManagerTools
    {
        /// <summary>
        /// Calculates the area of a selection area.
        /// </summary>
        /// <param name="coordinates">The GridSelection coordinates.</param>
        /// <returns>the area.</returns>
        public static int GetLayoutArea(GridSelection coordinates)
        {
            // This multiplies the inclusive counts of columns and rows. A single cell, whose
            // start equals its end, gives 1, and a 2x3 selection gives 2*3 = 6.
            return (coordinates.EndColumn - coordinates.StartColumn + 1) * (coordinates.EndRow - coordinates.StartRow + 1);
        }

        /// <summary>
        /// Gets the total area of a set of selections.
        /// </summary>
        /// <param name="coordinates">A list of GridSelections.</param>
        /// <returns>The total area.</returns>
        public static int GetLayoutTotalArea(GridSelection[] coordinates)
        {
            // An empty array gives 0, and a null array throws.
            int area = 0;
            for ( int i = 0; i < coordinates.Length; i++ )
            {
                area += GetLayoutArea(coordinates[i]);
            }
            return area;
        }

    }
}
