/*
 * Builds a picker in which the user chooses between day, week and month point-in-time settings
 * with radio buttons in the left panel, and the matching settings control is shown in the right
 * panel. The constructor makes one button per settings object and keeps the button-to-settings
 * pairs in m_settings. Checking a button runs rb_CheckedChanged, which makes that settings object
 * current, passes it the allowed time directions and docks it in the right panel. PointInTime and
 * PointInTimeType read from the current settings object and return null until a button has been
 * checked.
 */
using Jalbeno.Framework.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework.Tools;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Jalbeno.Framework.Forms.Controls
{
    public partial class PointInTimePicker : ColumnControl, IPointInTimeSettingsHost
    {

        public event EventHandler PointInTimeChanged;

        public PointInTimePicker()
        {
            InitializeComponent();
            List<IPointInTimeSettings> settingsList =
                new List<IPointInTimeSettings>() 
                {
                    new DayPointInTimeSettings(),
                    new WeekPointInTimeSettings(),
                    new MonthPointInTimeSettings()
                };

            m_settings = new Dictionary<RadioButton, IPointInTimeSettings>();

            int top = 0;
            // Removes the designer's buttons from the left panel so that only the buttons created
            // below are shown.
            pnlLeft.Controls.Clear();

            foreach (IPointInTimeSettings pts in settingsList)
	        {
                RadioButton button = new RadioButton()
                    {
                        Text = pts.Caption,
                        Location = new Point(0, top)
                    };
                button.CheckedChanged += rb_CheckedChanged;
                pnlLeft.Controls.Add(button);
                // Stacks the buttons 23 pixels apart: 0, 23, 46.
                top += 23;
                m_settings.Add(button, pts);
	        }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPointInTime PointInTime
        {
            get
            {
                return m_currentPointIntimeSetting == null ? null : m_currentPointIntimeSetting.PointInTime;
            }
            set
            {
                // The runtime type of value must equal the PointInTimeType of one of the three
                // settings objects, because rb is dereferenced without a check.
                RadioButton rb = m_settings.Where(a => a.Value.PointInTimeType == value.GetType()).FirstOrDefault().Key;
                // Checking the button first runs rb_CheckedChanged, which makes the matching
                // settings object current, so the next line writes to the right one.
                rb.Checked = true;

                m_currentPointIntimeSetting.PointInTime = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type PointInTimeType
        {
            get
            {
                return m_currentPointIntimeSetting == null ? null : m_currentPointIntimeSetting.PointInTimeType;
            }
        }

        public bool AllowPointInPast
        {
            get;
            set;
        }

        public bool AllowPointInFuture
        {
            get;
            set;
        }

        public void OnPointInTimeChanged()
        {
            if (PointInTimeChanged != null)
                PointInTimeChanged(this, EventArgs.Empty);
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb == null) return;
            // Changing the checked radio button raises CheckedChanged on the unchecked button too,
            // and that call is ignored here.
            if (rb.Checked == false) return;

            // Finds the settings object by the button's caption text, not by the button reference.
            IPointInTimeSettings settings = m_settings.FirstOrDefault(a => a.Key.Text == rb.Text).Value;
            settings.UpdateTimeDirectionList(PossibleTimeDirections);

            pnlRight.Controls.Clear();            

            m_currentPointIntimeSetting = settings;
            // Each settings object must also be a Control so that it can be placed in the right
            // panel.
            Control pitSettings = (Control)m_currentPointIntimeSetting;
            pnlRight.Controls.Add(pitSettings);
            pitSettings.Dock = DockStyle.Fill;
        }

        private IPointInTimeSettings m_currentPointIntimeSetting;

        private void SetSettingsControl(Type pitType)
        {
            if (pitType == typeof(DayPointInTime))
            {
                rbDays.Checked = true;
            }

            if (pitType == typeof(MonthPointInTime))
            {
                rbMonth.Checked = true;
            }

            if (pitType == typeof(WeekPointInTime))
            {
                rbWeeks.Checked = true;
            }
        }

        private IList<KeyValuePair<TimeDirection, string>> PossibleTimeDirections
        {
            get
            {
                // Starts from every TimeDirection value. For example, with AllowPointInPast false
                // and AllowPointInFuture true, only Past is removed. Both flags default to false,
                // which removes both Past and Future.
                IList<KeyValuePair<TimeDirection, string>> timedirections = ts_Tools.EnumToList<TimeDirection>();

                if (!AllowPointInFuture)
                {
                    timedirections = timedirections
                        .Where(td => td.Key != TimeDirection.Future)
                        .ToList();
                }

                if (!AllowPointInPast)
                {
                    timedirections = timedirections
                        .Where(td => td.Key != TimeDirection.Past)
                        .ToList();
                }
                return timedirections;
            }
        }
    }
}
