/*
 * Maps one row of the table WorkCreator to an object and writes it back. The record constructor
 * reads the columns by position in the order of SelectSql, and each setter raises IsDirty. Save
 * inserts when WorkCreatorId is still 0 and updates otherwise, then clears IsDirty. Work is loaded
 * from the database the first time it is read, unless AttachWork already handed it over. Person is
 * looked up in the shared data cache by PersNr.
 */
using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table WorkCreator: a person who created a work (composer, librettist, ...).</summary>
    public class ts_DataWorkCreator : ts_DataClass
    {
        /// <summary>
        /// The constructor below reads indices 0 to 4 in this column order, so reordering these
        /// columns means changing those indices too.
        /// </summary>
        internal const string SelectSql = "SELECT t.WorkCreatorId, t.WorkId, t.PersNr, t.Job, t.Note, t.LastModified, t.UserModified FROM WorkCreator t";

        private ts_DataWork m_work;
        private int? m_persNr;
        private WorkCreatorJob m_job;
        private string m_note;

        internal ts_DataWorkCreator(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataWorkCreator(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Fields are assigned directly, so IsDirty stays false for a freshly read row.
            WorkCreatorId = Field<int>(record, 0);
            WorkId = Field<int>(record, 1);
            m_persNr = Field<int?>(record, 2);
            m_job = Field<WorkCreatorJob>(record, 3);
            m_note = Field<string>(record, 4);
        }

        public override int Value
        {
            get { return WorkCreatorId; }
        }

        public int WorkCreatorId { get; private set; }

        public int WorkId { get; private set; }

        /// <summary>The work; setting it sets WorkId.</summary>
        public ts_DataWork Work
        {
            // When no work has this WorkId, FirstOrDefault gives null and nothing is cached, so
            // every later read queries again.
            get { return m_work ?? (m_work = new ts_DataWork_C(Connection, WorkId).FirstOrDefault()); }
            set
            {
                m_work = value;
                // The work must not be null, since its WorkId is read here.
                WorkId = value.WorkId;
                IsDirty = true;
            }
        }

        public ts_DataPersonal Person
        {
            // A null PersNr gives null without asking the cache.
            get { return m_persNr == null ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(m_persNr.Value); }
            set
            {
                // A null person stores a null PersNr, which Save writes as a null column.
                m_persNr = value == null ? (int?)null : value.PersNr;
                IsDirty = true;
            }
        }

        public WorkCreatorJob Job
        {
            get { return m_job; }
            set
            {
                m_job = value;
                IsDirty = true;
            }
        }

        public string Note
        {
            get { return m_note; }
            set
            {
                m_note = value;
                IsDirty = true;
            }
        }

        public bool IsDirty { get; private set; }

        /// <summary>Inserts a new row or updates the existing one.</summary>
        public void Save()
        {
            Touch();
            // A WorkCreatorId of 0 marks a row not yet stored; Insert returns the new key, which
            // is kept so that a second Save updates. Example: a new creator saved twice inserts
            // once, receives for example 41, and then runs the UPDATE with WHERE WorkCreatorId =
            // 41.
            if (WorkCreatorId == 0)
            {
                WorkCreatorId = Connection.Insert("WorkCreator", "WorkCreatorId", new[] { "WorkId", "PersNr", "Job", "Note", "LastModified", "UserModified" },
                    new object[] { WorkId, m_persNr, (int)Job, Note, LastModified, UserModified.UserName });
            }
            else
            {
                // The parameters @p0 to @p6 take the following arguments in order, with the key
                // last.
                Connection.ExecuteNonQuery("UPDATE WorkCreator SET WorkId = @p0, PersNr = @p1, Job = @p2, Note = @p3, LastModified = @p4, UserModified = @p5 WHERE WorkCreatorId = @p6",
                    WorkId, m_persNr, (int)Job, Note, LastModified, UserModified.UserName, WorkCreatorId);
            }
            // IsDirty is cleared only after the insert or update returned without an exception.
            IsDirty = false;
        }

        public void Delete()
        {
            // Only the database row is removed; the object keeps its key and fields.
            Connection.ExecuteNonQuery("DELETE FROM WorkCreator WHERE WorkCreatorId = @p0", WorkCreatorId);
        }

        /// <summary>Sets the work of a creator the work's list holds.</summary>
        internal void AttachWork(ts_DataWork work)
        {
            // Neither WorkId nor IsDirty changes, so the caller must pass the work whose WorkId
            // the creator already holds.
            m_work = work;
        }
    }
}
