using System;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// A cast entry filling a task of the staff demand planning: the person works from the task's times
    /// (the activity's without task) moved by minutes; split entries keep the agency, status and contract date.
    /// </summary>
    public partial class ts_DataBesetzungData : IFormattable
    {
        private object[] m_savedValues;
        private ts_DataPersContractDate m_contractDate;

        /// <summary>The minutes the person starts after the task (or activity) starts.</summary>
        public int StartOffsetMinutes { get; set; }

        /// <summary>The minutes the person ends after the task (or activity) ends.</summary>
        public int EndOffsetMinutes { get; set; }

        public int CastStatusID { get; internal set; }

        /// <summary>The agency of the person for this entry; null when none.</summary>
        internal int? AgencyPersNr { get; private set; }

        public bool IsNew
        {
            get { return CastId == 0; }
        }

        /// <summary>Whether the entry is new or changed since it was read or saved.</summary>
        public bool IsDirty
        {
            get { return IsNew || m_savedValues == null || !m_savedValues.SequenceEqual(GetValues()); }
        }

        private object[] GetValues()
        {
            return new object[] { AuffNr, RolleId, PersNr, TaskId, ContractID, CreditableValue, IsCanceled, Gesperrt, StartOffsetMinutes, EndOffsetMinutes, CastStatusID, AgencyPersNr };
        }

        private DateTime BaseStart
        {
            get { return Task != null ? Task.StartWithOffset : Start; }
        }

        private DateTime BaseEnd
        {
            get { return Task != null ? Task.EndWithOffset : End; }
        }

        /// <summary>When the person starts working; setting it moves the start offset.</summary>
        public DateTime StartWithOffset
        {
            get { return BaseStart.AddMinutes(StartOffsetMinutes); }
            set { StartOffsetMinutes = (int)Math.Round((value - BaseStart).TotalMinutes); }
        }

        /// <summary>When the person stops working; setting it moves the end offset.</summary>
        public DateTime EndWithOffset
        {
            get { return BaseEnd.AddMinutes(EndOffsetMinutes); }
            set { EndOffsetMinutes = (int)Math.Round((value - BaseEnd).TotalMinutes); }
        }

        /// <summary>From StartWithOffset to EndWithOffset.</summary>
        public Zeitraum Period
        {
            get { return new Zeitraum(StartWithOffset, EndWithOffset); }
        }

        /// <summary>The working times as text, e.g. "08:00-12:00".</summary>
        public string Times(ts_TimeFormat format)
        {
            return ts_DateTime.TimeFormat(StartWithOffset, format) + "-" + ts_DateTime.TimeFormat(EndWithOffset, format);
        }

        /// <summary>The role's name, else what the task is.</summary>
        public string Rolle
        {
            get { return BesetzungStd != null ? BesetzungStd.Rolle : Task == null ? string.Empty : Task.Beschreibung; }
        }

        /// <summary>The state of the entry (from the cached states).</summary>
        public ts_DataCastStatus CastStatus
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCastStatus_C>(ts_BasicData.DataBesetzungStatus).FirstOrDefault(s => s.CastStatusID == CastStatusID); }
            set { CastStatusID = value == null ? 0 : value.CastStatusID; }
        }

        /// <summary>The agency the person is booked through for this entry.</summary>
        public ts_DataPersonal Agency
        {
            get { return AgencyPersNr == null ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(AgencyPersNr.Value); }
            set { AgencyPersNr = value == null ? (int?)null : value.PersNr; }
        }

        /// <summary>The contract date of the entry; a split part keeps the date of the entry it was split from.</summary>
        public ts_DataPersContractDate ContractDate
        {
            get
            {
                return m_contractDate ?? (m_contractDate = IsNew ? null : Connection.Load(ts_DataPersContractDate.SelectSql + " WHERE t.CastId = @p0",
                    record => new ts_DataPersContractDate(Connection, record), CastId).FirstOrDefault());
            }
            set { m_contractDate = value; }
        }

        /// <summary>The person, role and working times, e.g. "Maier, Hans: Abbau 08:00-12:00".</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return (Person == null ? string.Empty : Person.ToString() + ": ") + Rolle + " " + Times(ts_TimeFormat.FVT);
        }
    }
}
