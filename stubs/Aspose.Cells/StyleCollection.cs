// Stand-in for Aspose.Cells (not to be had): the named styles of a workbook.
using System.Collections.Generic;

namespace Aspose.Cells
{
    public class StyleCollection
    {
        private readonly List<Style> m_styles = new List<Style>();

        public int Add()
        {
            m_styles.Add(new Style());
            return m_styles.Count - 1;
        }

        public Style this[int index]
        {
            get { return m_styles[index]; }
        }
    }
}
