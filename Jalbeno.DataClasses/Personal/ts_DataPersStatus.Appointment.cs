using System;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>An absence as a calendar entry: its person, its kind, its start and end and its day count.</summary>
    public partial class ts_DataPersStatus : IAppointment
    {
        /// <summary>The plan states of an absence; the states below Beworben are granted.</summary>
        public enum eStatusStatus
        {
            Genehmigt = 0,
            /// <summary>Granted with reservation (shown in italics).</summary>
            StatusBush = 1,
            Beworben = 2,
            Abgelehnt = 3
        }

        public ts_DataPersonal Person
        {
            get { return PersNr == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(PersNr); }
            set { PersNr = value == null ? 0 : value.PersNr; }
        }

        public ts_DataStatusTyp StatusTyp
        {
            get
            {
                if (StatusID == null)
                    return null;
                if (m_statusTyp != null && m_statusTyp.StatusID == StatusID.Value)
                    return m_statusTyp;
                return ts_evt.BasicCache.GetData_C<ts_DataStatusTyp_C>(ts_BasicData.StatusTyp).FirstOrDefault(s => s.StatusID == StatusID.Value);
            }
            set
            {
                m_statusTyp = value;
                StatusID = value == null ? (int?)null : value.StatusID;
            }
        }

        /// <summary>The name of the kind.</summary>
        public string StatusBez
        {
            get { return StatusTyp == null ? string.Empty : StatusTyp.Name; }
        }

        /// <summary>The category of the kind (leave, illness, ...).</summary>
        public string Category
        {
            get { return StatusTyp == null ? string.Empty : StatusTyp.StatusArt.ConvertToString(); }
        }

        /// <summary>The start: the first day with the start time.</summary>
        public DateTime Start
        {
            get { return VonZeit == null ? VonDatum.Date : VonDatum.Date + VonZeit.Value.TimeOfDay; }
            set
            {
                VonDatum = value.Date;
                VonZeit = value.TimeOfDay == TimeSpan.Zero ? (DateTime?)null : value;
            }
        }

        /// <summary>The end: the last day with the end time (the last day itself without one).</summary>
        public DateTime End
        {
            get { return BisZeit == null ? BisDatum.Date : BisDatum.Date + BisZeit.Value.TimeOfDay; }
            set
            {
                BisDatum = value.Date;
                BisZeit = value.TimeOfDay == TimeSpan.Zero ? (DateTime?)null : value;
            }
        }

        /// <summary>In calendars the end is exclusive: the end time, or the day after the last day.</summary>
        DateTime IAppointment.End
        {
            get { return BisZeit == null ? BisDatum.Date.AddDays(1) : End; }
        }

        public Zeitraum Period
        {
            get { return new Zeitraum(Start, End); }
            set
            {
                Start = value.Start;
                End = value.End;
            }
        }

        /// <summary>The days as shown: "01.08.2024 - 05.08.2024", with the times when there are any.</summary>
        public string DisplayPeriod
        {
            get
            {
                string start = VonZeit == null ? VonDatum.ToShortDateString() : Start.ToString("g");
                string end = BisZeit == null ? BisDatum.ToShortDateString() : BisDatum.Date.Add(BisZeit.Value.TimeOfDay).ToString("g");
                return start + " - " + end;
            }
        }

        /// <summary>The days counted: entered by hand, else the calendar days from the first to the last day.</summary>
        public float Days
        {
            get { return HasManualDayCount ? (float)DaysValue : (float)((BisDatum.Date - VonDatum.Date).TotalDays + 1); }
            set
            {
                DaysValue = value;
                HasManualDayCount = true;
            }
        }

        /// <summary>A new absence (not saved) with the values of this one.</summary>
        public ts_DataPersStatus CopyAsNew()
        {
            var copy = new ts_DataPersStatus(Connection);
            copy.SetValues(GetValues());
            return copy;
        }

        public string Key
        {
            get { return "PersStatus" + Value; }
        }

        public eAppStatus AppStatus
        {
            get { return StatusStatus < eStatusStatus.Beworben ? eAppStatus.Fixed : eAppStatus.Tentative; }
        }

        public BackAndForeColor Colors
        {
            get { return new BackAndForeColor(StatusTyp == null ? System.Drawing.Color.Empty : StatusTyp.BackColor, System.Drawing.Color.Black); }
        }

        public bool Highlight
        {
            get { return IsCanceled; }
        }

        /// <summary>The notes of the status.</summary>
        public string Description
        {
            get { return Notizen; }
        }

        public string AppointmentSubject
        {
            get { return StatusBez; }
        }

        /// <summary>The name of the kind; any other format than "N" adds the days.</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return string.IsNullOrEmpty(format) || format == "N" ? StatusBez : StatusBez + " " + DisplayPeriod;
        }

        public override string ToString()
        {
            return StatusBez;
        }
    }
}
