using System;
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms
{
    /// <summary>Chooses a period: its first and last day side by side in one line (the height its callers give it); a season sets its period.</summary>
    public class ExtendedPeriodPickerVertical : UserControl
    {
        private readonly DateTimePicker m_start = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Left };
        private readonly DateTimePicker m_end = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Fill };

        public ExtendedPeriodPickerVertical()
        {
            Resize += (s, e) => m_start.Width = (Width - 70) / 2;
            Size = new Size(270, 22);
            Controls.AddRange(new Control[] { m_end, new Label { Text = "To:", Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft }, m_start, new Label { Text = "From:", Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft } });
            Manager = new PeriodManager(this);
            m_start.ValueChanged += (s, e) => Manager.OnPeriodChanged();
            m_end.ValueChanged += (s, e) => Manager.OnPeriodChanged();
        }

        /// <summary>The period and season of the picker.</summary>
        public PeriodManager Manager { get; private set; }

        public class PeriodManager
        {
            private readonly ExtendedPeriodPickerVertical m_picker;
            private ts_DataSpielzeit m_season;

            internal PeriodManager(ExtendedPeriodPickerVertical picker)
            {
                m_picker = picker;
            }

            /// <summary>Raised when the start or the end is changed.</summary>
            public event EventHandler PeriodChanged;

            /// <summary>Whether seasons are offered to pick from (this picker offers none).</summary>
            public bool ShowSeasonItems { get; set; }

            /// <summary>The period the picker starts from (a season's); setting it sets the period.</summary>
            public Zeitraum? MainPeriod
            {
                get { return m_mainPeriod; }
                set
                {
                    m_mainPeriod = value;
                    Period = value;
                }
            }

            private Zeitraum? m_mainPeriod;

            internal void OnPeriodChanged()
            {
                PeriodChanged?.Invoke(m_picker, EventArgs.Empty);
            }

            /// <summary>The period from the start to the end picked; setting null leaves the pickers as they are.</summary>
            public Zeitraum? Period
            {
                get
                {
                    DateTime start = m_picker.m_start.Value.Date, end = m_picker.m_end.Value.Date;
                    return new Zeitraum(start, end < start ? start : end);
                }
                set
                {
                    if (value == null)
                        return;
                    m_picker.m_start.Value = value.Value.Start;
                    m_picker.m_end.Value = value.Value.End;
                }
            }

            /// <summary>The season chosen; setting one sets the period to the season's.</summary>
            public ts_DataSpielzeit Season
            {
                get { return m_season; }
                set
                {
                    m_season = value;
                    if (value != null)
                        Period = value.Period;
                }
            }
        }
    }
}
