/*
 * A user control showing two read-only grids in a split container: one lists the tasks of the set
 * activity, the other the cast of the task selected there. Setting Activity loads the task
 * collection and binds a projection of it. Every selection change rebinds the cast grid from the
 * task at the same index. ContentOrientation and SplitterDistance pass through to the split
 * container.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Forms.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.Forms.Disposition
{
    /// <summary>
    /// The tasks of an activity (description, work group, times, number of workers) and, beside or below them,
    /// the cast of the selected task.
    /// </summary>
    public class ctrlActivityTasks : UserControl, IActivityControl
    {
        private readonly SplitContainer m_split = new SplitContainer { Dock = DockStyle.Fill };
        /// <summary>
        /// CreateGrid is static because field initializers cannot call instance methods.
        /// </summary>
        private readonly DataGridView m_tasks = CreateGrid();
        private readonly DataGridView m_cast = CreateGrid();
        private ts_DataAuff m_activity;
        private ts_DataAuffTechAufgabe_C m_taskList;

        public ctrlActivityTasks()
        {
            m_split.Panel1.Controls.Add(m_tasks);
            m_split.Panel2.Controls.Add(m_cast);
            Controls.Add(m_split);
            m_tasks.SelectionChanged += (sender, e) => ShowCast();
        }

        /// <summary>The activity whose tasks are shown; null empties the lists.</summary>
        public ts_DataAuff Activity
        {
            get { return m_activity; }
            set
            {
                m_activity = value;
                // The task collection is loaded with ts_evt.aktConnection each time an activity is
                // set. The grid gets a projection of it, with an empty group where ABGruppe is
                // null.
                m_taskList = m_activity == null ? null : new ts_DataAuffTechAufgabe_C(ts_evt.aktConnection, m_activity);
                m_tasks.DataSource = m_taskList == null ? null : m_taskList
                    .Select(t => new { t.Beschreibung, Group = t.ABGruppe == null ? string.Empty : t.ABGruppe.ToString(), Start = t.StartWithOffset, End = t.EndWithOffset, t.ArbeiterAnzahl }).ToList();
                // This is called explicitly so the cast follows the new task list even when
                // rebinding raises no SelectionChanged.
                ShowCast();
            }
        }

        /// <summary>Whether the cast stands beside the tasks (vertical splitter) or below them.</summary>
        public Orientation ContentOrientation
        {
            get { return m_split.Orientation; }
            set { m_split.Orientation = value; }
        }

        public int SplitterDistance
        {
            get { return m_split.SplitterDistance; }
            set
            {
                // A distance the split container rejects with InvalidOperationException is
                // dropped, and the old distance stays.
                try { m_split.SplitterDistance = value; }
                catch (InvalidOperationException) { }
            }
        }

        private void ShowCast()
        {
            var row = m_tasks.CurrentRow;
            // The grid row index is used as the index into m_taskList, so rows must stay in the
            // order the list was projected; no current row or no activity gives an empty cast.
            ts_DataAuffTechAufgabe task = row == null || m_taskList == null ? null : m_taskList[row.Index];
            m_cast.DataSource = task == null ? null : task.Besetzung
                .Select(c => new { Person = c.Person == null ? string.Empty : c.Person.ToString(), c.Rolle, Start = c.StartWithOffset, End = c.EndWithOffset }).ToList();
        }

        private static DataGridView CreateGrid()
        {
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false
            };
        }
    }
}
