using System;

namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// The edges of its unit a cell lies on, where GridManager draws the unit's outline; Normal
    /// (the same as None) draws only the grid's own lines.
    /// </summary>
    [Flags]
    public enum BorderType
    {
        None = 0,
        Normal = None,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8
    }
}
