/*
 * Holds a page height and width as two integer fields.
 */
using System;

namespace Jalbeno.Writer
{
    public struct pageSize
    {
        public Int32 pageSizeHigh;
        public Int32 pageSizeWitdh;
    }

}
