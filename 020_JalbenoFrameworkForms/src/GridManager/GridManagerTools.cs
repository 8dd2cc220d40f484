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
            // This multiplies the differences between the end and start indexes, without +1. A
            // single cell, whose start equals its end, gives 0, and a 2x3 selection gives 1*2 = 2.
            return (coordinates.EndColumn - coordinates.StartColumn) * (coordinates.EndRow - coordinates.StartRow);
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
