/*
 * Holds a table cell's coordinates, spans and init flag as plain fields.
 */
using System;

namespace Jalbeno.Writer
{
    public struct Cell
    {
        public Int32 x;
        public Int32 y;
        public bool init;
        public Int32 rspan;
        public Int32 cspan;
    }
}
