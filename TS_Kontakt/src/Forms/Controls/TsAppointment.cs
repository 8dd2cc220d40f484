using System;
using System.Globalization;
using Infragistics.Win.UltraWinSchedule;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// An entry of a person's calendar (ctrlPersStatus) shown in the month view: the subject is the
    /// entry formatted with the given format, the colours are its own. An absence moved or resized in
    /// the month view takes the new days (the end of a timed appointment is exclusive), and
    /// PropertiesChanged tells the view that it changed.
    /// </summary>
    public class TsAppointment : Appointment
    {
        private readonly string m_format;
        private bool m_refreshing;

        public TsAppointment(IAppointment appointment, string format)
            : base(appointment.Start, appointment.End)
        {
            DataClass = appointment;
            m_format = format;
            RefreshAppointment();
        }

        /// <summary>Raised when the appointment was moved or resized.</summary>
        public event EventHandler PropertiesChanged;

        /// <summary>The calendar entry the appointment shows.</summary>
        public IAppointment DataClass { get; private set; }

        public override DateTime StartDateTime
        {
            get { return base.StartDateTime; }
            set
            {
                base.StartDateTime = value;
                var absence = DataClass as ts_DataPersStatus;
                if (absence != null && !m_refreshing)
                {
                    absence.VonDatum = value.Date;
                    OnPropertiesChanged();
                }
            }
        }

        public override DateTime EndDateTime
        {
            get { return base.EndDateTime; }
            set
            {
                base.EndDateTime = value;
                var absence = DataClass as ts_DataPersStatus;
                if (absence != null && !m_refreshing)
                {
                    absence.BisDatum = AllDayEvent ? value.Date : value.AddTicks(-1).Date;
                    OnPropertiesChanged();
                }
            }
        }

        /// <summary>Shows the entry anew: its period, subject and colours.</summary>
        public void RefreshAppointment()
        {
            m_refreshing = true;
            try
            {
                StartDateTime = DataClass.Start;
                EndDateTime = DataClass.End;
                Subject = DataClass.ToString(m_format, CultureInfo.CurrentCulture);
                BackAndForeColor colors = DataClass.Colors;
                if (!colors.BackColor.IsEmpty)
                    Appearance.BackColor = colors.BackColor;
                if (!colors.ForeColor.IsEmpty)
                    Appearance.ForeColor = colors.ForeColor;
            }
            finally
            {
                m_refreshing = false;
            }
        }

        private void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, EventArgs.Empty);
        }
    }
}
