using System;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The rows of a duty roster cell by their bits in the department's Cell (see ts_DataDienstplanArten.ts_CellPerShift).</summary>
    [Flags]
    public enum eDPZeile : byte
    {
        eins = 1,
        zwei = 2,
        drei = 4,
        TV = 8,
        bem = 16,
        TQ = 32,
        TTaskSchichten = 64
    }
}
