using System.Windows.Forms;

namespace Jalbeno.Perso.Report.Settings
{
    /// <summary>The settings control of a report: the report's (or its settings') properties in a grid, edited in place.</summary>
    public class ReportSettingsGrid : UserControl
    {
        private readonly PropertyGrid m_grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, PropertySort = PropertySort.NoSort };

        public ReportSettingsGrid()
        {
            Controls.Add(m_grid);
        }

        /// <summary>The object whose settings are edited.</summary>
        public virtual object Data
        {
            get { return m_grid.SelectedObject; }
            set { m_grid.SelectedObject = value; }
        }

        /// <summary>Writes a pending edit of the grid into the object.</summary>
        public void EndEdit()
        {
            Validate();
        }
    }
}
