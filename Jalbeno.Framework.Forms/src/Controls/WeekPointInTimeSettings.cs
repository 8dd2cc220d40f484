/*
 * Edits a week-based point in time with a number field and a direction lookup, whose list the host
 * supplies through UpdateTimeDirectionList. Reading PointInTime builds a new WeekPointInTime from
 * the two editors. Writing it fills them under m_initializing, so only user changes reach the
 * host's OnPointInTimeChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>Edits a point in time counted in weeks: the number of weeks and the direction.</summary>
    public class WeekPointInTimeSettings : UserControl, IPointInTimeSettings
    {
        private readonly NumericUpDown nudCount;
        private readonly LookUpEdit cboDirection;
        private bool m_initializing;

        public WeekPointInTimeSettings()
        {
            // Counts run from 0 to 999 whole weeks.
            nudCount = new NumericUpDown { Location = new Point(0, 0), Size = new Size(50, 20), Maximum = 999 };
            cboDirection = new LookUpEdit { Location = new Point(56, 0), Size = new Size(100, 20) };
            cboDirection.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            nudCount.ValueChanged += (s, e) => OnPointInTimeChanged();
            cboDirection.EditValueChanged += (s, e) => OnPointInTimeChanged();
            Controls.Add(nudCount);
            Controls.Add(cboDirection);
            // The lookup shows each pair's Value text and stores its Key, the TimeDirection.
            cboDirection.Properties.Columns.Add(new LookUpColumnInfo("Value"));
            cboDirection.Properties.DisplayMember = "Value";
            cboDirection.Properties.ValueMember = "Key";
            cboDirection.Properties.ShowHeader = false;
            cboDirection.Properties.ShowFooter = false;
            cboDirection.Properties.NullText = string.Empty;
            cboDirection.SelectFirstItem();
        }

        public IPointInTime PointInTime
        {
            // The count is cast to int from the field's decimal value.
            get { return new WeekPointInTime { Count = (int)nudCount.Value, Direction = cboDirection.EditValueOrDefault<TimeDirection>() }; }
            set
            {
                m_initializing = true;
                // A value of another unit leaves both editors as they are. A null value throws,
                // since its Unit is read, and the number field rejects a count outside 0 to 999.
                if (value.Unit == TimeUnit.Week)
                {
                    nudCount.Value = value.Count;
                    cboDirection.EditValue = value.Direction;
                }
                m_initializing = false;
            }
        }

        public Type PointInTimeType
        {
            get { return typeof(WeekPointInTime); }
        }

        public IPointInTimeSettingsHost PointInTimeSettingsHost { get; set; }

        public TimeUnit Unit
        {
            get { return TimeUnit.Week; }
        }

        public string Caption
        {
            get { return Properties.Resources.WeekPointInTimeSettings_Caption; }
        }

        public void UpdateTimeDirectionList(IList<KeyValuePair<TimeDirection, string>> list)
        {
            // The host supplies the direction entries and their captions; each key is a
            // TimeDirection that the getter reads back.
            cboDirection.Properties.DataSource = list;
        }

        private void OnPointInTimeChanged()
        {
            // Changes are not passed on when there is no host or while the setter fills the
            // editors.
            if (PointInTimeSettingsHost != null && !m_initializing)
                PointInTimeSettingsHost.OnPointInTimeChanged();
        }
    }
}
