// Stand-in for Aspose.Cells (not to be had): the text boxes of a sheet. ClosedXML writes no
// shapes, so on saving each box's text goes into the cell it is anchored at.
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Cells.Drawing
{
    public class TextBoxCollection : IEnumerable
    {
        private readonly Worksheet m_sheet;
        private readonly List<TextBox> m_boxes = new List<TextBox>();

        internal TextBoxCollection(Worksheet sheet)
        {
            m_sheet = sheet;
        }

        /// <summary>A box anchored at the cell, height and width in pixels.</summary>
        private int Add(int upperLeftRow, int upperLeftColumn, int height, int width)
        {
            m_boxes.Add(new TextBox(m_sheet.Cells[upperLeftRow, upperLeftColumn]) { Height = height, Width = width });
            return m_boxes.Count - 1;
        }

        public int Add(int upperLeftRow, int upperLeftColumn, float height, float width)
        {
            return Add(upperLeftRow, upperLeftColumn, (int)height, (int)width);
        }

        public TextBox this[int index]
        {
            get { return m_boxes[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_boxes.GetEnumerator();
        }
    }
}
