// Stand-in for Aspose.Cells (not to be had): the built-in properties of a workbook.
using System;

namespace Aspose.Cells.Properties
{
    public class BuiltInDocumentPropertyCollection
    {
        public DateTime CreatedTime { get; set; }
    }
}
