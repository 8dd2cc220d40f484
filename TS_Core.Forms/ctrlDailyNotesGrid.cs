/*
 * Shows and edits a department's day notes for a period in a C1FlexGrid. The fixed first row holds
 * each day's label with its DateTime as user data, and the fixed first column holds the category
 * names. LoadData creates a new notes manager and fills every cell. An edit is written back
 * through that manager, which finds the day from the header row's user data in the edited column
 * and the category from the row.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// The day notes of a department: a row per note category, a column per day of the period; an edited
    /// cell is saved as the note of its day and category.
    /// </summary>
    public class ctrlDailyNotesGrid : UserControl
    {
        private readonly C1FlexGrid m_grid = new C1FlexGrid { Dock = DockStyle.Fill };
        private DailyNotesPlanManager m_manager;

        public ctrlDailyNotesGrid()
        {
            m_grid.Rows.Fixed = 1;
            m_grid.Cols.Fixed = 1;
            m_grid.AfterEdit += Grid_AfterEdit;
            Controls.Add(m_grid);
        }

        public C1FlexGrid Grid
        {
            get { return m_grid; }
        }

        public bool HasData
        {
            get { return m_manager != null && m_manager.HasData(); }
        }

        /// <summary>The height the rows need.</summary>
        public int PreferedHeight
        {
            // Adds 4 pixels to the displayed heights of all rows, the header row included.
            get { return m_grid.Rows.Cast<Row>().Sum(r => r.HeightDisplay) + 4; }
        }

        public void LoadData(Zeitraum period, ts_DataDienstplanArten department)
        {
            m_manager = new DailyNotesPlanManager(period, department, false);
            // The count includes both ends: a period from the 1st to the 7th gives 7 days, and 8
            // columns with the header.
            int days = (int)(period.End.Date - period.Start.Date).TotalDays + 1;
            m_grid.BeginUpdate();
            m_grid.Cols.Count = 1 + days;
            m_grid.Rows.Count = 1 + m_manager.Categories.Count;
            for (int d = 0; d < days; d++)
            {
                DateTime day = period.Start.Date.AddDays(d);
                // The label uses the current culture's day abbreviation, for example "Mon 01.03.";
                // the DateTime kept as user data is what Grid_AfterEdit reads back.
                m_grid.SetData(0, d + 1, day.ToString("ddd dd.MM."));
                m_grid.SetUserData(0, d + 1, day);
            }
            for (int c = 0; c < m_manager.Categories.Count; c++)
            {
                ts_DataDayNoteCategory category = m_manager.Categories[c];
                m_grid.SetData(c + 1, 0, category.Name);
                if (category.RowHigh > 0)
                    m_grid.Rows[c + 1].Height = (int)category.RowHigh;
                for (int d = 0; d < days; d++)
                {
                    ts_DataDayNote note = m_manager.GetNote(period.Start.Date.AddDays(d), category, false);
                    m_grid.SetData(c + 1, d + 1, note == null ? null : note.Note);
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

        public void FinishEditing(bool save)
        {
            m_grid.FinishEditing(save);
        }

        private void Grid_AfterEdit(object sender, RowColEventArgs e)
        {
            // Edits in the header row or column, or made before LoadData, are ignored.
            if (m_manager == null || e.Row < 1 || e.Col < 1)
                return;
            var day = (DateTime)m_grid.GetUserData(0, e.Col);
            ts_DataDayNote note = m_manager.GetNote(day, m_manager.Categories[e.Row - 1], true);
            if (note == null)
                return;
            // Convert.ToString turns a cleared cell into an empty string, so clearing a note saves
            // it as empty.
            note.Note = Convert.ToString(m_grid.GetData(e.Row, e.Col));
            note.Save();
        }
    }
}
