// Stand-in for DevExpress.XtraEditors.SplitContainerControl (DevExpress): a Windows Forms split container whose
// panels can be hidden (PanelVisibility) and whose splitter position is the width of the first panel.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitContainerControl : SplitContainer
    {
        private SplitPanelVisibility m_panelVisibility = SplitPanelVisibility.Both;

        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { SplitterDistance = value; }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return m_panelVisibility; }
            set
            {
                m_panelVisibility = value;
                Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }
    }
}
