using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>
    /// A control of two columns: captions in pnlLeft, the editors beside them in pnlRight.
    /// </summary>
    public class ColumnControl : UserControl
    {
        protected Panel pnlLeft;
        protected Panel pnlRight;

        public ColumnControl()
        {
            pnlLeft = new Panel { Name = "pnlLeft", Dock = DockStyle.Left, Width = 100 };
            pnlRight = new Panel { Name = "pnlRight", Dock = DockStyle.Fill };
            Controls.Add(pnlRight);
            Controls.Add(pnlLeft);
        }

        /// <summary>The width of the captions' column.</summary>
        public int LableAreaWidth
        {
            get { return pnlLeft.Width; }
            set { pnlLeft.Width = value; }
        }
    }
}
