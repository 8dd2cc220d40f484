/*
 * LoadData fills a grid with one fixed header row of day labels and one fixed column with stage
 * captions. Each data cell keeps its text, a RosterHeaderData as user data, and a style built from
 * that data's colours. SelectedData reads the data back for two actions. A double click opens the
 * activity and raises ActivityChanged when that succeeds. Ctrl+Shift+C stores the colours in
 * Colors and raises ColorCopied. The host must pass key presses to ProcessShortCutDown, and it
 * sets column widths through the two width methods to line them up with the roster.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>
    /// The schedule above the duty roster: a row per plan row of each visible stage, a column per day, each
    /// cell an activity (its RosterHeaderData) in the department's or its type's colours. A double click opens
    /// the activity; Ctrl+Shift+C copies the colours of the selected activity.
    /// </summary>
    public class RosterHeaderControl : UserControl
    {
        private readonly C1FlexGrid m_grid = new C1FlexGrid { Dock = DockStyle.Fill };
        private ts_DataDienstplanArten m_department;
        /// <summary>
        /// Holds a default value until the first Ctrl+Shift+C.
        /// </summary>
        private BackAndForeColor m_colors;

        public event EventHandler ActivityChanged;

        public event EventHandler ColorCopied;

        public RosterHeaderControl()
        {
            m_grid.Rows.Fixed = 1;
            m_grid.Cols.Fixed = 1;
            m_grid.AllowEditing = false;
            m_grid.DoubleClick += Grid_DoubleClick;
            Controls.Add(m_grid);
        }

        public C1FlexGrid Grid
        {
            get { return m_grid; }
        }

        /// <summary>The colours copied last.</summary>
        public BackAndForeColor Colors
        {
            get { return m_colors; }
        }

        /// <summary>The height the rows need.</summary>
        public int PreferedHeight
        {
            // Sums the displayed heights of all rows, header included, and adds 4 pixels. For
            // example, a 20-pixel header and two 18-pixel rows give 60.
            get { return m_grid.Rows.Cast<Row>().Sum(r => r.HeightDisplay) + 4; }
        }

        /// <summary>Fills the grid with the loaded schedule of the manager.</summary>
        public void LoadData(SpielplanManager schedule, ts_DataDienstplanArten department)
        {
            m_department = department;
            Zeitraum period = schedule.Period;
            // Inclusive day count on dates only: a start on the 1st at 18:00 and an end on the 3rd
            // at 08:00 give 2 + 1 = 3 columns.
            int days = (int)(period.End.Date - period.Start.Date).TotalDays + 1;
            // One schedule line per visible stage, in that order; a line can span several grid
            // rows.
            var lines = schedule.SichtbareBuehnen.Select(schedule.GetSpielplanZeile).ToList();
            // Repainting is held until EndUpdate, so the grid does not redraw for every cell it
            // sets.
            m_grid.BeginUpdate();
            m_grid.Cols.Count = 1 + days;
            // Header row plus all sub-rows: two stages with 2 and 1 sub-rows give 4 rows.
            m_grid.Rows.Count = 1 + lines.Sum(l => l.NumZeilen);
            for (int d = 0; d < days; d++)
                m_grid.SetData(0, d + 1, period.Start.Date.AddDays(d).ToString("ddd dd.MM."));
            int row = 1;
            foreach (SpielplanZeile line in lines)
            {
                for (int r = 0; r < line.NumZeilen; r++, row++)
                {
                    // Only the first sub-row of a stage shows its caption.
                    m_grid.SetData(row, 0, r == 0 ? line.Buehne.Caption : null);
                    for (int d = 0; d < days; d++)
                    {
                        ts_DataAuff activity = line[r, d];
                        // Picks the activity's details for this department by id; null when the
                        // activity has none for it.
                        ts_DataAuffDienstplanArten details = activity == null ? null : activity.DepartmentDetails.FirstOrDefault(n => n.DepartmentId == department.DienstplanArtenID);
                        // Empty cells also get a RosterHeaderData, with a null activity. The text
                        // is the start time in short form followed by the activity's string.
                        var data = new RosterHeaderData(activity, details, line, r, activity == null ? null : activity.VonZeit.ToString("t") + " " + activity, null, details == null ? null : details.Note, null);
                        m_grid.SetData(row, d + 1, data.Content);
                        m_grid.SetUserData(row, d + 1, data);
                        // CreateStyle gives null for empty colours, so those cells keep the grid's
                        // default style.
                        m_grid.SetCellStyle(row, d + 1, CreateStyle(row, d + 1, GetColors(data)));
                    }
                }
            }
            m_grid.EndUpdate();
        }

        public void SetHeaderColumnWidth(int width)
        {
            m_grid.Cols[0].Width = width;
        }

        public void SetDataColumnWidth(int width)
        {
            for (int c = m_grid.Cols.Fixed; c < m_grid.Cols.Count; c++)
                m_grid.Cols[c].Width = width;
        }

        /// <summary>Takes the shortcuts of the header; true when one was handled.</summary>
        public bool ProcessShortCutDown(KeyEventArgs e)
        {
            // KeyData must match exactly, so the same keys with Alt added are not taken.
            if (e.KeyData != (Keys.C | Keys.Control | Keys.Shift))
                return false;
            RosterHeaderData data = SelectedData;
            if (data == null || data.Activity == null)
                return false;
            m_colors = GetColors(data);
            if (ColorCopied != null)
                ColorCopied(this, EventArgs.Empty);
            return true;
        }

        private RosterHeaderData SelectedData
        {
            get
            {
                // Header cells hold no RosterHeaderData, so they yield null before any lookup.
                if (m_grid.Row < m_grid.Rows.Fixed || m_grid.Col < m_grid.Cols.Fixed)
                    return null;
                return m_grid.GetUserData(m_grid.Row, m_grid.Col) as RosterHeaderData;
            }
        }

        private static BackAndForeColor GetColors(RosterHeaderData data)
        {
            // Non-empty department colours win over the activity's title colours; a cell without
            // an activity gets empty colours.
            if (data.ActivityDepartmentInformation != null && !data.ActivityDepartmentInformation.Colors.IsEmpty)
                return data.ActivityDepartmentInformation.Colors;
            return data.Activity == null ? new BackAndForeColor() : data.Activity.ColorsTitle;
        }

        private CellStyle CreateStyle(int row, int col, BackAndForeColor colors)
        {
            if (colors.IsEmpty)
                return null;
            // The name is unique per cell position.
            CellStyle style = m_grid.Styles.Add("header" + row + "_" + col);
            // Only the parts that are set are applied; an empty part falls back to the grid's
            // default.
            if (colors.BackColor != Color.Empty)
                style.BackColor = colors.BackColor;
            if (colors.ForeColor != Color.Empty)
                style.ForeColor = colors.ForeColor;
            return style;
        }

        private void Grid_DoubleClick(object sender, EventArgs e)
        {
            RosterHeaderData data = SelectedData;
            if (data == null || data.Activity == null)
                return;
            // ActivityChanged is raised only when the details dialog reports Success and a handler
            // is attached.
            if (Dependency.Resolve<IActivityViewService>().ShowActivityDetails(data.Activity, m_department, false, null).Success && ActivityChanged != null)
                ActivityChanged(this, EventArgs.Empty);
        }
    }
}
