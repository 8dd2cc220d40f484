/*
 * Edits a day-based point in time using a numeric count and a direction lookup, and reports edits
 * to an optional host. Both editors' change events go to OnPointInTimeChanged, which calls the
 * host unless m_initializing is set. The PointInTime setter raises that flag while it copies a
 * value into the editors, so loading a value is not reported back to the host as a user change.
 * The getter builds a new DayPointInTime from the editors on every call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>
    /// Settings control for a point in time expressed in days.
    /// </summary>
    public partial class DayPointInTimeSettings : UserControl, IPointInTimeSettings
    {
        /// <summary>
        /// True only while the PointInTime setter writes into the editors; OnPointInTimeChanged
        /// checks it to hold back host notifications.
        /// </summary>
        bool m_initializing;

        #region constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public DayPointInTimeSettings()
        {
            // No data source is set here, so the lookup has no items until UpdateTimeDirectionList
            // supplies key/value pairs.
            InitializeComponent();
            cboDirection.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            cboDirection.Properties.DisplayMember = "Value";
            // Key is the TimeDirection stored as EditValue, while Value is the text displayed in
            // the single column.
            cboDirection.Properties.ValueMember = "Key";
            cboDirection.Properties.ShowHeader = false;
            cboDirection.Properties.ShowFooter = false;
            cboDirection.Properties.NullText = string.Empty;
            cboDirection.SelectFirstItem();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Implementation of the PointInTime IPointInTimeSettingsControl interface
        /// </summary>
        public IPointInTime PointInTime
        {
            get
            {
                return new DayPointInTime { Count = Count, Direction = Direction};
            }
            set
            {
                m_initializing = true;
                // A value of any other unit is ignored and the editors keep their contents.
                if (value.Unit == TimeUnit.Day)
                {
                    // NumericUpDown throws ArgumentOutOfRangeException if the count lies outside
                    // nudCount's Minimum to Maximum range.
                    Count = value.Count;
                    Direction = value.Direction;
                }
                m_initializing = false;
            }
        }

        /// <summary>
        /// Allow access to the Type for this IPointInTimeSettings instance
        /// </summary>
        public Type PointInTimeType
        {
            get { return typeof(DayPointInTime); }
        }
        #endregion

        #region private methods
        private int Count
        {
            // The decimal-to-int cast drops any fraction, e.g. 2.7 gives 2.
            get { return (int)nudCount.Value; }
            set
            {
                nudCount.Value = value;
            }
        }

        private TimeDirection Direction
        {
            get { return cboDirection.EditValueOrDefault<TimeDirection>(); }
            set
            {
                cboDirection.EditValue = value;
            }
        }

        private void OnPointInTimeChanged()
        {
            // Needs both an attached host and a change not caused by the PointInTime setter;
            // without a host, edits stay only in the controls.
            if (PointInTimeSettingsHost != null && !m_initializing)
            {
                PointInTimeSettingsHost.OnPointInTimeChanged();
            }
        }
        #endregion

        #region event handlers
        private void cboDirection_EditValueChanged(object sender, EventArgs e)
        {
            OnPointInTimeChanged();
        }

        private void nudCount_ValueChanged(object sender, EventArgs e)
        {
            OnPointInTimeChanged();
        }
        #endregion

        #region Implementation of IPointInTimeSettings
        /// <summary>
        /// Reference to host
        /// </summary>
        public IPointInTimeSettingsHost PointInTimeSettingsHost { get; set; }

        /// <summary>
        /// Unit supported by this control
        /// </summary>
        public TimeUnit Unit
        {
            get { return TimeUnit.Day; }
        }

        /// <summary>
        /// Display name in host control.
        /// </summary>
        public string Caption
        {
            get { return Properties.Resources.DayPointInTimeSettings_Caption; }
        }

        /// <summary>
        /// Update the list of available time directions 
        /// </summary>
        /// <param name="list">New list to use</param>
        public void UpdateTimeDirectionList(IList<KeyValuePair<TimeDirection, string>> list)
        {
            // Replaces the lookup items; entries must be KeyValuePair values because ValueMember
            // and DisplayMember name Key and Value.
            cboDirection.Properties.DataSource = list;
        }
        #endregion
    }
}
