/*
 * Builds a context menu that combines fixed add, edit and delete entries with items the host adds.
 * It reads the current activity, the department and the data for a new activity through delegates
 * when needed, not at construction. The host adds its items, then calls CreateContextMenu to
 * rebuild the menu. On each opening, items that need an activity are shown or hidden. Actions that
 * succeed raise ActivityAdded, ActivityChanged or ActivityDeleted with the affected activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Chor.Forms
{
    /// <summary>
    /// The context menu of a planner's activity: add, edit and delete the activity, then the items the planner
    /// adds, ordered by group and sort id (a separator between groups); items marked ShowOnlyWithActivity are
    /// shown only when an activity is under the cursor.
    /// </summary>
    public class ActivityContextMenu : ContextMenuStrip
    {
        /// <summary>
        /// Called at opening time and at click time, so it must return the activity under the
        /// cursor at that moment, or null.
        /// </summary>
        private readonly Func<ts_DataAuff> m_currentActivity;
        private readonly Func<ts_DataDienstplanArten> m_department;
        private readonly Func<NewActivityInformation> m_newActivityInformation;
        private readonly IActivityService m_activityService;
        private readonly IActivityViewService m_activityViewService;
        private readonly ts_Module m_modul;
        private readonly List<ToolStripMenuItemEx> m_items = new List<ToolStripMenuItemEx>();
        /// <summary>
        /// Group -1 sorts the built-in entries before any item with a higher group id.
        /// </summary>
        private readonly ToolStripMenuItemEx m_add = new ToolStripMenuItemEx("New activity") { GroupId = -1, SortId = 0 };
        private readonly ToolStripMenuItemEx m_edit = new ToolStripMenuItemEx("Edit activity") { GroupId = -1, SortId = 1, ShowOnlyWithActivity = true };
        private readonly ToolStripMenuItemEx m_delete = new ToolStripMenuItemEx("Delete activity") { GroupId = -1, SortId = 2, ShowOnlyWithActivity = true };

        public ActivityContextMenu(Func<ts_DataAuff> currentActivity, Func<ts_DataDienstplanArten> department, Func<NewActivityInformation> newActivityInformation,
            IActivityService activityService, IActivityViewService activityViewService, ts_Module modul)
        {
            m_currentActivity = currentActivity;
            m_department = department;
            m_newActivityInformation = newActivityInformation;
            m_activityService = activityService;
            m_activityViewService = activityViewService;
            m_modul = modul;
            m_add.Click += (s, e) => AddActivity();
            m_edit.Click += (s, e) => EditActivity();
            m_delete.Click += (s, e) => DeleteActivity();
            // The built-in entries are in the list from the start, so they take part in both
            // ordering and visibility.
            m_items.AddRange(new[] { m_add, m_edit, m_delete });
        }

        public event EventHandler<ActivityEventHandlerArgs> ActivityAdded;

        public event EventHandler<ActivityEventHandlerArgs> ActivityChanged;

        public event EventHandler<ActivityEventHandlerArgs> ActivityDeleted;

        /// <summary>
        /// Only records the item; it appears once CreateContextMenu is called again.
        /// </summary>
        public void AddNewItem(ToolStripMenuItemEx item)
        {
            m_items.Add(item);
        }

        /// <summary>Builds the menu from the items added so far.</summary>
        public void CreateContextMenu()
        {
            // The menu is rebuilt from scratch, so repeated calls do not duplicate entries.
            Items.Clear();
            int? group = null;
            // OrderBy is stable, so items with the same group and sort id keep the order in which
            // they were added.
            foreach (ToolStripMenuItemEx item in m_items.OrderBy(n => n.GroupId).ThenBy(n => n.SortId))
            {
                // A separator starts each new group. Example: groups -1, -1, -1, 0, 2 give
                // separators before the item of group 0 and before the item of group 2.
                if (group.HasValue && group != item.GroupId)
                    Items.Add(new ToolStripSeparator());
                group = item.GroupId;
                Items.Add(item);
            }
        }

        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            bool hasActivity = m_currentActivity() != null;
            // Only marked items are touched; the visibility of all other items is left as it is.
            foreach (ToolStripMenuItemEx item in m_items.Where(n => n.ShowOnlyWithActivity))
                item.Visible = hasActivity;
            base.OnOpening(e);
        }

        private void AddActivity()
        {
            NewActivityInformation info = m_newActivityInformation();
            // Morning gives Date plus 10 hours, otherwise Date plus 19 hours.
            ts_DataAuff activity = m_activityService.GetNewActivity(info.IsMorning ? info.Date.AddHours(10) : info.Date.AddHours(19), null);
            // ActivityAdded is raised only when a new activity exists and the details dialog
            // reports success.
            if (activity != null && m_activityViewService.ShowActivityDetails(activity, m_department(), false, null).Success)
                ActivityAdded?.Invoke(this, new ActivityEventHandlerArgs(activity));
        }

        private void EditActivity()
        {
            ts_DataAuff activity = m_currentActivity();
            // With no activity under the cursor nothing happens; the event follows only a
            // successful dialog.
            if (activity != null && m_activityViewService.ShowActivityDetails(activity, m_department(), false, null).Success)
                ActivityChanged?.Invoke(this, new ActivityEventHandlerArgs(activity));
        }

        private void DeleteActivity()
        {
            ts_DataAuff activity = m_currentActivity();
            // ActivityDeleted is raised only when the service reports success.
            if (activity != null && m_activityService.DeleteActivity(activity).Success)
                ActivityDeleted?.Invoke(this, new ActivityEventHandlerArgs(activity));
        }
    }
}
