/*
 * Shows the activities of a production in a period in a read-only grid with one header row, and
 * lets the user pick rows. RefreshData loads and orders the activities, drops those that
 * ListFilter rejects and lets PostDataFiltered handlers adjust the set. It keeps the result in a
 * list whose order matches the grid rows, and GetSelectedActivities maps selected rows back to
 * that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Dispo.Forms.Activities
{
    /// <summary>
    /// Lists the activities of a production in a period (as ListFilter narrows them and
    /// PostDataFiltered handlers then) with day, time, kind and title; the user selects rows.
    /// </summary>
    public class ctrlActivityGrid : UserControl
    {
        private readonly C1FlexGrid m_grid = new C1FlexGrid { Dock = DockStyle.Fill, AllowEditing = false, SelectionMode = SelectionModeEnum.ListBox };
        /// <summary>
        /// Entry i belongs to grid row i plus the fixed header rows.
        /// </summary>
        private List<ts_DataAuff> m_activities = new List<ts_DataAuff>();

        public event EventHandler<ActivityGridData> PostDataFiltered;

        public ctrlActivityGrid()
        {
            m_grid.Cols.Count = 4;
            m_grid.Cols.Fixed = 0;
            m_grid.Rows.Count = 1;
            m_grid.SetData(0, 0, "Date");
            m_grid.SetData(0, 1, "Time");
            m_grid.SetData(0, 2, "Kind");
            m_grid.SetData(0, 3, "Title");
            Controls.Add(m_grid);
        }

        public ts_DataStueck Production { get; set; }

        public Zeitraum Period { get; set; }

        public ActivityListFilter ListFilter { get; set; }

        /// <summary>Loads the activities anew.</summary>
        public void RefreshData()
        {
            // Without a production nothing is loaded; Period is read only when a production is
            // set.
            IEnumerable<ts_DataAuff> activities = Production == null
                ? Enumerable.Empty<ts_DataAuff>()
                : new ts_DataAuff_C(ts_evt.aktConnection, new ActivityFilter(Period.Start, Period.End) { Production = Production }).OrderBy(a => a.Start);
            activities = activities.Where(a => Fits(a));
            var data = new ActivityGridData(activities);
            // Handlers see the data after ListFilter has run and may change its activities; the
            // list is taken from the data afterwards.
            if (PostDataFiltered != null)
                PostDataFiltered(this, data);
            m_activities = data.Activities.ToList();
            // Resizing the row count drops rows left over from an earlier, longer load.
            m_grid.Rows.Count = m_grid.Rows.Fixed + m_activities.Count;
            for (int i = 0; i < m_activities.Count; i++)
            {
                ts_DataAuff activity = m_activities[i];
                int row = i + m_grid.Rows.Fixed;
                m_grid.SetData(row, 0, activity.Start.ToShortDateString());
                m_grid.SetData(row, 1, activity.Start.ToShortTimeString());
                m_grid.SetData(row, 2, activity.AuffTyp == null ? string.Empty : activity.AuffTyp.ToString());
                m_grid.SetData(row, 3, activity.Titel);
            }
        }

        /// <summary>The activities of the selected rows.</summary>
        public IEnumerable<ts_DataAuff> GetSelectedActivities()
        {
            CellRange selection = m_grid.Selection;
            // Starting no higher than the first data row skips the header: with one fixed row, a
            // selection of rows 0 to 2 yields the activities at indexes 0 and 1.
            for (int row = Math.Max(selection.TopRow, m_grid.Rows.Fixed); row <= selection.BottomRow; row++)
            {
                int index = row - m_grid.Rows.Fixed;
                if (index < m_activities.Count)
                    yield return m_activities[index];
            }
        }

        private bool Fits(ts_DataAuff activity)
        {
            // Activities without a kind pass neither Performances nor Rehearsals; Future compares
            // with today's midnight, so earlier activities of today still pass.
            switch (ListFilter)
            {
                case ActivityListFilter.Performances:
                    return activity.AuffTyp != null && !activity.AuffTyp.IsRehearsal;
                case ActivityListFilter.Rehearsals:
                    return activity.AuffTyp != null && activity.AuffTyp.IsRehearsal;
                case ActivityListFilter.Future:
                    return activity.Start >= DateTime.Today;
                default:
                    return true;
            }
        }
    }
}
