// Stand-in for Aspose.Cells (not to be had): the edges of a cell border.
using System.Collections.Generic;

namespace Aspose.Cells
{
    public class BorderCollection
    {
        private readonly Dictionary<BorderType, Border> m_borders = new Dictionary<BorderType, Border>();

        public Border this[BorderType borderType]
        {
            get
            {
                Border border;
                if (!m_borders.TryGetValue(borderType, out border))
                    m_borders[borderType] = border = new Border();
                return border;
            }
        }
    }
}
