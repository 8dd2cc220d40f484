/*
 * Edits a month-based point in time with three editors: a month count, a day of the month and a
 * direction lookup. Each editor's change event calls OnPointInTimeChanged, which forwards to the
 * host whenever one is attached. The PointInTime getter builds a MonthPointInTime from the
 * editors, and the setter copies one back into them. Unlike the day control, no flag holds back
 * notifications, so loading a value can report up to three changes to the host.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>
    /// Settings control for a point in time expressed in months and a day of the month.
    /// </summary>
    public partial class MonthPointInTimeSettings : UserControl, IPointInTimeSettings
    {
        public MonthPointInTimeSettings()
        {
            InitializeComponent();
            cboDirection.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
            cboDirection.Properties.DisplayMember = "Value";
            cboDirection.Properties.ValueMember = "Key";
            // Starts with the list built from the TimeDirection enum; UpdateTimeDirectionList can
            // replace it later.
            cboDirection.Properties.DataSource = ts_Tools.EnumToList<TimeDirection>();            
            // Stops the user from clearing the selection; the PointInTime getter still handles a
            // null EditValue.
            cboDirection.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cboDirection.Properties.ShowHeader = false;
            cboDirection.Properties.ShowFooter = false;
            cboDirection.Properties.NullText = string.Empty;
            cboDirection.SelectFirstItem();
        }

        /// <summary>
        /// Backed by nudDayCount, whose designer range is 1 to 31; assigning a value outside it
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private int DayCount
        {
            get { return (int)nudDayCount.Value; }
            set { nudDayCount.Value = value; }
        }

        private int Count
        {
            get { return (int)nudCount.Value; }
            set { nudCount.Value = value; }
        }

        private TimeDirection Direction
        {
            // Unboxes EditValue directly, so the value must be a TimeDirection; the PointInTime
            // getter checks for null before it reads this.
            get { return (TimeDirection)cboDirection.EditValue; }
            set { cboDirection.EditValue = value; }
        }

        #region Implementation of IPointInTimeSettingsControl
        /// <summary>
        /// Implementation of the PointInTime IPointInTimeSettingsControl interface
        /// </summary>
        public IPointInTime PointInTime
        {
            get
            {
                // With no direction selected, a default-constructed MonthPointInTime is returned
                // and the editors are not read.
                if (cboDirection.EditValue != null)
                {
                    return new MonthPointInTime { Count = Count, DayInMonth = DayCount, Direction = Direction };
                }
                return new MonthPointInTime();
            }
            set
            {
                // Anything that is not a MonthPointInTime, null included, is ignored and the
                // editors keep their contents.
                var dayHistoryMonth = value as MonthPointInTime;
                if (dayHistoryMonth != null)
                {
                    // Clamps to the day editor's minimum: a DayInMonth of 0 is rewritten to 1 on
                    // the passed object itself before it is shown.
                    if (dayHistoryMonth.DayInMonth < 1)
                    {
                        dayHistoryMonth.DayInMonth = 1;
                    }
                    // Each assignment that changes an editor raises its change event, so the host
                    // may be notified after each step and see combinations that are only partly
                    // applied.
                    Direction = dayHistoryMonth.Direction;
                    Count = dayHistoryMonth.Count;
                    DayCount = dayHistoryMonth.DayInMonth;                    
                }
            }
        }

        /// <summary>
        /// Allow access to the Type for this IPointInTimeSettings instance
        /// </summary>
        public Type PointInTimeType
        {
            get { return typeof(MonthPointInTime); }
        }

        private void OnPointInTimeChanged()
        {
            // Only the host check applies here; no guard skips changes made by the PointInTime
            // setter.
            if (PointInTimeSettingsHost != null)
            {
                PointInTimeSettingsHost.OnPointInTimeChanged();
            }
        }

        private void nudDayCount_ValueChanged(object sender, EventArgs e)
        {
            OnPointInTimeChanged();
        }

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
            get { return TimeUnit.Month; }
        }

        /// <summary>
        /// Display name in host control.
        /// </summary>
        public string Caption
        {
            get { return Properties.Resources.MonthPointInTimeSettings_Caption; }
        }

        /// <summary>
        /// Update the list of available time directions 
        /// </summary>
        /// <param name="list">New list to use</param>
        public void UpdateTimeDirectionList(IList<KeyValuePair<TimeDirection, string>> list)
        {
            // Swaps the lookup items for the given pairs, replacing the enum-derived list set in
            // the constructor.
            cboDirection.Properties.DataSource = list;
        }
        #endregion
    }
}
