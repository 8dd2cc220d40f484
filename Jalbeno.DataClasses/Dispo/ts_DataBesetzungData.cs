using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>A cast entry of an activity (table Besetzung) as read by the exports: its role and person load on first use or for the whole collection.</summary>
    public partial class ts_DataBesetzungData : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CastId, t.AuffNr, t.RolleId, t.PersNr, t.Pos, t.IsCover, t.TaskId, t.ContractID, t.CreditableValue, t.IsCanceled, t.Gesperrt, t.StartOffsetMinutes, t.EndOffsetMinutes, t.CastStatusID, t.AgencyPersNr, t.LastModified, t.UserModified FROM Besetzung t";

        internal ts_DataBesetzungData(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CastId = Field<int>(record, 0);
            AuffNr = Field<int>(record, 1);
            RolleId = Field<int?>(record, 2);
            PersNr = Field<int>(record, 3);
            BesSort = Field<int>(record, 4);
            IsCover = Field<bool>(record, 5);
            TaskId = Field<int?>(record, 6);
            ContractID = Field<int?>(record, 7);
            CreditableValue = Field<double?>(record, 8);
            IsCanceled = Field<bool>(record, 9);
            Gesperrt = Field<bool>(record, 10);
            StartOffsetMinutes = Field<int>(record, 11);
            EndOffsetMinutes = Field<int>(record, 12);
            CastStatusID = Field<int>(record, 13);
            AgencyPersNr = Field<int?>(record, 14);
            m_savedValues = GetValues();
        }

        public override int Value
        {
            get { return CastId; }
        }

        internal int CastId { get; private set; }

        public int AuffNr { get; private set; }

        private ts_DataAuff m_activity;

        /// <summary>The role; null for a task without role.</summary>
        public int? RolleId { get; set; }

        public int PersNr { get; private set; }

        public int BesSort { get; set; }

        private ts_DataBesetzungStd m_role;

        /// <summary>The role.</summary>
        public ts_DataBesetzungStd BesetzungStd
        {
            get
            {
                return m_role ?? (m_role = Connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0", record => new ts_DataBesetzungStd(Connection, record), RolleId).FirstOrDefault());
            }
            set
            {
                m_role = value;
                if (value != null)
                    RolleId = value.Rolleid;
            }
        }

        /// <summary>The position of the role.</summary>
        public int Pos
        {
            get { return BesetzungStd == null ? 0 : BesetzungStd.Pos; }
        }

        /// <summary>Whether the person covers the role (stands in) rather than plays it.</summary>
        public bool IsCover { get; set; }

        /// <summary>The activity.</summary>
        public ts_DataAuff Auff
        {
            get { return m_activity ?? (m_activity = Connection.Load(ts_DataAuff.SelectSql + " WHERE t.AuffNr = @p0", record => new ts_DataAuff(Connection, record), AuffNr).FirstOrDefault()); }
            set
            {
                m_activity = value;
                AuffNr = value == null ? 0 : value.AuffNr;
            }
        }

        public ts_DataAuffTyp AuffTyp
        {
            get { return Auff.AuffTyp; }
        }

        /// <summary>When the person's part starts: the time of the entry where it has one, else the activity's start.</summary>
        public DateTime Start
        {
            get { return m_start ?? Auff.Start; }
        }

        public DateTime End
        {
            get { return m_end ?? Auff.End; }
        }

        public ts_DataPersonal Person
        {
            get { return PersNr == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(PersNr); }
            set { PersNr = value == null ? 0 : value.PersNr; }
        }
    }
}
