using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// One row of the table AuffTechAufgabe: a task of the staff at an activity: so many of a work group, in a
    /// role when it has one, from and to the activity's times moved by the offsets (hours); a task without
    /// times (a time-span activity's) holds the minutes of work it needs.
    /// </summary>
    public partial class ts_DataAuffTechAufgabe : ts_DataEditable, ITaskInformation
    {
        internal const string SelectSql = "SELECT t.AuffTechAufgabeID, t.AuffNr, t.ABGruppeID, t.RolleID, t.Anzahl, t.Note, t.StartOffset, t.EndOffset, t.IntendedDuration, t.LastModified, t.UserModified FROM AuffTechAufgabe t";

        private ts_DataAuff m_activity;
        private int m_auffNr;
        private List<ts_DataBesetzungData> m_cast;

        internal ts_DataAuffTechAufgabe(TsDBA connection) : base(connection)
        {
            EmployeeCount = 1;
        }

        internal ts_DataAuffTechAufgabe(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AuffTechAufgabeID = Field<int>(record, 0);
            AuffNr = Field<int>(record, 1);
            ABGruppeID = Field<int>(record, 2);
            RolleID = Field<int>(record, 3);
            EmployeeCount = Field<int>(record, 4);
            Note = Field<string>(record, 5);
            StartOffset = Field<float>(record, 6);
            EndOffset = Field<float>(record, 7);
            IntendedDuration = Field<int>(record, 8);
            MarkSaved();
        }

        protected override string Table { get { return "AuffTechAufgabe"; } }

        protected override string KeyColumn { get { return "AuffTechAufgabeID"; } }

        protected override string[] Columns { get { return new[] { "AuffNr", "ABGruppeID", "RolleID", "Anzahl", "Note", "StartOffset", "EndOffset", "IntendedDuration" }; } }

        protected override object[] GetValues()
        {
            return new object[] { AuffNr, ABGruppeID, RolleID, EmployeeCount, Note, StartOffset, EndOffset, IntendedDuration };
        }

        protected override int Key
        {
            get { return AuffTechAufgabeID; }
            set { AuffTechAufgabeID = value; }
        }

        public int AuffTechAufgabeID { get; private set; }

        /// <summary>The number of the activity; setting it takes the activity away until it is read again.</summary>
        public int AuffNr
        {
            get { return m_activity == null ? m_auffNr : m_activity.AuffNr; }
            set
            {
                m_auffNr = value;
                m_activity = null;
            }
        }

        public int ABGruppeID { get; set; }

        /// <summary>The role of the task; 0 for none.</summary>
        public int RolleID { get; private set; }

        public int EmployeeCount { get; private set; }

        public string Note { get; private set; }

        /// <summary>The hours the task starts after the activity's start (negative: before it).</summary>
        public float StartOffset { get; set; }

        /// <summary>The hours the task ends after the activity's end.</summary>
        public float EndOffset { get; set; }

        /// <summary>The minutes of work a task without times (of a time-span activity) needs.</summary>
        public int IntendedDuration { get; set; }

        /// <summary>How many staff the task needs.</summary>
        public int ArbeiterAnzahl
        {
            get { return EmployeeCount; }
            set { EmployeeCount = value; }
        }

        /// <summary>What is to be done.</summary>
        public string Beschreibung
        {
            get { return Note; }
            set { Note = value; }
        }

        /// <summary>The role of the task; null when it has none.</summary>
        public ts_DataBesetzungStd BesetzungStd
        {
            get { return RolleID == 0 ? null : Connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0", record => new ts_DataBesetzungStd(Connection, record), RolleID).FirstOrDefault(); }
            set { RolleID = value == null ? 0 : value.Rolleid; }
        }

        public ts_DataABGruppe ABGruppe
        {
            get { return WorkAreaGroup; }
            set { ABGruppeID = value == null ? 0 : value.ABGruppeID; }
        }

        public ts_DataABGruppe WorkAreaGroup
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataABGruppe>(ts_BasicData.ABGruppe, ABGruppeID); }
        }

        /// <summary>The activity of the task.</summary>
        public ts_DataAuff Auff
        {
            get { return m_activity ?? (m_activity = new ts_DataAuff_C(Connection, m_auffNr).FirstOrDefault()); }
            set
            {
                m_activity = value;
                m_auffNr = value == null ? 0 : value.AuffNr;
            }
        }

        /// <summary>When the task starts: the activity's start moved by StartOffset.</summary>
        public DateTime StartWithOffset
        {
            get { return Auff.Start.AddHours(StartOffset); }
        }

        /// <summary>The day the task starts.</summary>
        public DateTime Date
        {
            get { return StartWithOffset.Date; }
        }

        /// <summary>When the task ends: the activity's end moved by EndOffset.</summary>
        public DateTime EndWithOffset
        {
            get { return Auff.End.AddHours(EndOffset); }
        }

        /// <summary>The cast entries filling the task, loaded on first use.</summary>
        public List<ts_DataBesetzungData> Besetzung
        {
            get { return m_cast ?? (m_cast = new ts_DataBesetzungData_C(Connection, new CastFilter { Tasks = new[] { this } }).ToList()); }
        }

        /// <summary>Saves the task; a task of a new activity takes the activity's number.</summary>
        public override bool Save(out string message)
        {
            if (m_activity != null)
                m_auffNr = m_activity.AuffNr;
            return base.Save(out message);
        }

        /// <summary>Deletes the task with its cast entries.</summary>
        public override bool Delete()
        {
            if (IsNew)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM Besetzung WHERE TaskId = @p0", AuffTechAufgabeID);
            return base.Delete();
        }
    }
}
