/*
 * Setting Department brings that department's DailyNoteDisplaySetting list in line with the known
 * categories. It adds missing categories, drops unknown ones, orders the list by OrderNumber and
 * fills the list box with names and check states. m_settings holds the same setting objects as the
 * department's list. Checks and moves therefore write straight into those objects by index, and
 * the list box items must stay index-aligned with m_settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Core;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>
    /// The categories of day notes a department's roster shows, and their order: checked ones show; the buttons
    /// move the selected category up or down. The department's layout settings are changed in place.
    /// </summary>
    public class ctrlDayNoteCategories : UserControl
    {
        private readonly CheckedListBox m_lstCategories = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly Button m_btnUp = new Button { Text = "▲", Width = 28, Dock = DockStyle.Top };
        private readonly Button m_btnDown = new Button { Text = "▼", Width = 28, Dock = DockStyle.Top };
        private ts_DataDienstplanArten m_department;
        /// <summary>
        /// Holds the department's own setting objects in displayed order; the department's list
        /// keeps its order, and only the OrderNumbers change.
        /// </summary>
        private List<DailyNoteCategorySetting> m_settings = new List<DailyNoteCategorySetting>();

        public ctrlDayNoteCategories()
        {
            var buttons = new Panel { Dock = DockStyle.Right, Width = 30 };
            buttons.Controls.Add(m_btnDown);
            buttons.Controls.Add(m_btnUp);
            Controls.Add(m_lstCategories);
            Controls.Add(buttons);
            m_btnUp.Click += (s, e) => Move(-1);
            m_btnDown.Click += (s, e) => Move(1);
            // Works by index, which relies on list item i showing m_settings[i].
            m_lstCategories.ItemCheck += (s, e) => m_settings[e.Index].Visible = e.NewValue == CheckState.Checked;
        }

        /// <summary>The department whose layout settings the control shows and changes.</summary>
        public ts_DataDienstplanArten Department
        {
            get { return m_department; }
            set
            {
                m_department = value;
                // In the designer nothing is loaded, so no data access runs there.
                if (value == null || DesignUtilities.InDesignMode)
                    return;
                List<DailyNoteCategorySetting> settings = value.DutyRosterLayoutSettings.DailyNoteDisplaySetting;
                // The categories are read through a manager built for a period of today only.
                var categories = new DailyNotesPlanManager(new Jalbeno.Framework.Tools.Zeitraum(DateTime.Today), null, true).Categories;
                // Categories not in the settings yet are added after the others, shown.
                foreach (ts_DataDayNoteCategory category in categories.Where(c => settings.All(s => s.CategoryId != c.DayNoteCategoryId)))
                    settings.Add(new DailyNoteCategorySetting { CategoryId = category.DayNoteCategoryId, OrderNumber = settings.Count == 0 ? 0 : settings.Max(s => s.OrderNumber) + 1 });
                // Removes settings whose category no longer exists, so the First lookup below
                // always finds a name.
                settings.RemoveAll(s => categories.All(c => c.DayNoteCategoryId != s.CategoryId));
                // Gaps in the order numbers remain until a move renumbers the list.
                m_settings = settings.OrderBy(s => s.OrderNumber).ToList();
                m_lstCategories.Items.Clear();
                foreach (DailyNoteCategorySetting setting in m_settings)
                    m_lstCategories.Items.Add(categories.First(c => c.DayNoteCategoryId == setting.CategoryId).Name, setting.Visible);
            }
        }

        private void Move(int step)
        {
            int index = m_lstCategories.SelectedIndex;
            int target = index + step;
            // With no selection, or a move past either end, nothing happens: index 0 with step -1
            // gives target -1.
            if (index < 0 || target < 0 || target >= m_settings.Count)
                return;
            DailyNoteCategorySetting setting = m_settings[index];
            m_settings.RemoveAt(index);
            m_settings.Insert(target, setting);
            object item = m_lstCategories.Items[index];
            bool isChecked = m_lstCategories.GetItemChecked(index);
            m_lstCategories.Items.RemoveAt(index);
            m_lstCategories.Items.Insert(target, item);
            // m_settings is reordered first, so any ItemCheck this raises at the target index maps
            // to the moved setting.
            m_lstCategories.SetItemChecked(target, isChecked);
            m_lstCategories.SelectedIndex = target;
            // Renumbers 0 to n-1, so the saved order matches the displayed one after every move.
            for (int i = 0; i < m_settings.Count; i++)
                m_settings[i].OrderNumber = i;
        }
    }
}
