/*
 * Builds an ActivityFilter from a period picker, a checked list of the period's productions and a
 * checkbox for planned or fixed activities. VisibleFilter decides which of the three are shown.
 * Reading ActivityFilter copies only the shown controls into the kept filter, and setting it
 * pushes the period, the checkbox and the productions back into the controls. Changing the period
 * or the visible parts reloads the productions from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Dispo.Forms.Activities
{
    /// <summary>
    /// Chooses the activities to list: a period (the seasons offered), the productions of the period
    /// and, when shown, only the activities not cancelled; OnlyPublic keeps the public activity types.
    /// </summary>
    public class ActivityFilterControl : UserControl
    {
        private readonly PeriodPicker m_periodPicker = new PeriodPicker { Dock = DockStyle.Top };
        private readonly CheckedListBox m_productions = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Title" };
        private readonly CheckBox m_openOnly = new CheckBox { Dock = DockStyle.Bottom, Text = Jalbeno.Core.Forms.Properties.Resources.ActivityFilterControl_OpenOnly };
        /// <summary>
        /// Kept between reads: parts whose control is hidden keep the values last set.
        /// </summary>
        private ActivityFilter m_filter = new ActivityFilter();
        /// <summary>
        /// The default shows only the period picker.
        /// </summary>
        private VisibleActivityFilter m_visibleFilter = VisibleActivityFilter.PeriodsBoxPublic;

        /// <summary>The parts of the filter shown.</summary>
        [Flags]
        public enum VisibleActivityFilter
        {
            None = 0,
            /// <summary>The period (with the seasons).</summary>
            PeriodsBoxPublic = 1,
            /// <summary>The choice of only not cancelled activities.</summary>
            OpenAuffOnly = 2,
            /// <summary>The period as the seasons.</summary>
            Season = 4,
            /// <summary>The productions of the period.</summary>
            Production = 8
        }

        public ActivityFilterControl()
        {
            Controls.Add(m_productions);
            Controls.Add(m_openOnly);
            Controls.Add(m_periodPicker);
            Height = 200;
            // In design mode no database is read.
            if (!DesignUtilities.InDesignMode)
                m_periodPicker.Periods = new ts_DataSpielzeit_C(ts_evt.aktConnection).Select(s => s.Period).ToList();
            m_periodPicker.PeriodChanged += (sender, e) => FillProductions();
            // Applies the default visibility and fills the productions if their list is shown.
            ShowVisibleFilter();
        }

        /// <summary>The class of activities the filter is for (none here).</summary>
        public object Clazz { get; set; }

        /// <summary>Only activities of public activity types.</summary>
        public bool OnlyPublic { get; set; }

        public VisibleActivityFilter VisibleFilter
        {
            get { return m_visibleFilter; }
            set
            {
                m_visibleFilter = value;
                ShowVisibleFilter();
            }
        }

        /// <summary>The filter as chosen; setting shows the filter's period and productions.</summary>
        public ActivityFilter ActivityFilter
        {
            get
            {
                if (m_periodPicker.Visible)
                    m_filter.Period = m_periodPicker.Value;
                // No ticked production gives null instead of an empty list.
                if (m_productions.Visible)
                    m_filter.Productions = m_productions.CheckedItems.Count == 0 ? null : m_productions.CheckedItems.Cast<ts_DataStueck>().ToList();
                // Ticked asks for planned and fixed activities; unticked sets null.
                if (m_openOnly.Visible)
                    m_filter.Status = m_openOnly.Checked ? new List<ts_AuffStatus> { ts_AuffStatus.Geplant, ts_AuffStatus.Fixiert } : null;
                // Each read reloads the public activity types; with OnlyPublic off, Categories
                // keeps whatever it held.
                if (OnlyPublic)
                    m_filter.Categories = new ts_DataAuffTyp_C(ts_evt.aktConnection).Where(c => c.IsPublic).ToList();
                return m_filter;
            }
            set
            {
                // Null resets to an empty filter.
                m_filter = value ?? new ActivityFilter();
                // An empty period leaves the picker on its current value.
                if (!m_filter.Period.IsEmpty)
                    m_periodPicker.Value = m_filter.Period;
                // Ticked only for a status list without Abgesagt: {Geplant, Fixiert} ticks it, and
                // null unticks it.
                m_openOnly.Checked = m_filter.Status != null && !m_filter.Status.Contains(ts_AuffStatus.Abgesagt);
                FillProductions();
            }
        }

        /// <summary>The period and the productions chosen, as a caption.</summary>
        public string CaptionString()
        {
            // Reading the property first copies the shown controls into the filter.
            ActivityFilter filter = ActivityFilter;
            string caption = filter.Period.ToString();
            if (filter.Productions != null)
                caption = caption.AddLine(string.Join(", ", filter.Productions.Select(p => p.Title)));
            return caption;
        }

        private void ShowVisibleFilter()
        {
            // Either PeriodsBoxPublic or Season shows the picker; e.g. 12 (Season | Production)
            // shows the picker and the list and hides the checkbox.
            m_periodPicker.Visible = (m_visibleFilter & (VisibleActivityFilter.PeriodsBoxPublic | VisibleActivityFilter.Season)) != 0;
            m_openOnly.Visible = (m_visibleFilter & VisibleActivityFilter.OpenAuffOnly) != 0;
            m_productions.Visible = (m_visibleFilter & VisibleActivityFilter.Production) != 0;
            FillProductions();
        }

        private void FillProductions()
        {
            // A hidden list stays unfilled; ShowVisibleFilter fills it once it is shown.
            if (!m_productions.Visible || DesignUtilities.InDesignMode)
                return;
            // Ticks come from the kept filter's productions, matched by SNr, because the list
            // holds newly loaded objects.
            HashSet<int> chosen = new HashSet<int>((m_filter.Productions ?? Enumerable.Empty<ts_DataStueck>()).Select(p => p.SNr));
            m_productions.Items.Clear();
            // Loads the productions of the picker's current period.
            foreach (ts_DataStueck production in new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter { Period = m_periodPicker.Value }))
                m_productions.Items.Add(production, chosen.Contains(production.SNr));
        }
    }
}
