// Stand-in for ComponentOne C1FlexGrid: the styles of selected headers and of subtotal rows, and
// the removal of the added styles.
using System.Collections.Generic;
using System.Linq;

namespace C1.Win.C1FlexGrid
{
    public partial class CellStyleCollection
    {
        private CellStyle m_selectedColumnHeader;
        private CellStyle m_selectedRowHeader;

        public CellStyle SelectedColumnHeader
        {
            get { return m_selectedColumnHeader ?? (m_selectedColumnHeader = Add("SelectedColumnHeader", Fixed)); }
        }

        public CellStyle SelectedRowHeader
        {
            get { return m_selectedRowHeader ?? (m_selectedRowHeader = Add("SelectedRowHeader", Fixed)); }
        }

        /// <summary>A built-in style by kind; the subtotal styles are made on first use.</summary>
        public CellStyle this[CellStyleEnum kind]
        {
            get
            {
                switch (kind)
                {
                    case CellStyleEnum.Normal: return Normal;
                    case CellStyleEnum.Fixed: return Fixed;
                    case CellStyleEnum.Highlight: return Highlight;
                    case CellStyleEnum.Focus: return Focus;
                    case CellStyleEnum.Editor: return Editor;
                    case CellStyleEnum.Frozen: return Frozen;
                    case CellStyleEnum.EmptyArea: return EmptyArea;
                    default: return Add(kind.ToString());
                }
            }
        }

        /// <summary>Drops the added styles; the built-in ones stay.</summary>
        public void Clear()
        {
            HashSet<CellStyle> builtIn = new HashSet<CellStyle> { Normal, Fixed, Highlight, Focus, Frozen, Editor, EmptyArea };
            foreach (string name in m_styles.Where(s => !builtIn.Contains(s.Value)).Select(s => s.Key).ToList())
            {
                m_styles.Remove(name);
            }
            m_selectedColumnHeader = null;
            m_selectedRowHeader = null;
        }
    }
}
