using System;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>A cast entry made and removed: a person cast in a role of an activity, for all of it or from and to a time of day.</summary>
    public partial class ts_DataBesetzungData
    {
        /// <summary>A new entry; written by Save.</summary>
        internal ts_DataBesetzungData(TsDBA connection, ts_DataAuff activity, ts_DataBesetzungStd role, ts_DataPersonal person, int position, DateTime? start, DateTime? end) : base(connection)
        {
            AuffNr = activity.AuffNr;
            BesetzungStd = role;
            RolleId = role == null ? 0 : role.Rolleid;
            PersNr = person == null ? 0 : person.PersNr;
            BesSort = position;
            m_start = start == null ? (DateTime?)null : activity.Datum.Date + start.Value.TimeOfDay;
            m_end = end == null ? (DateTime?)null : activity.Datum.Date + end.Value.TimeOfDay;
        }

        /// <summary>The time the person's part starts when it is not the activity's start (set for a new entry).</summary>
        private readonly DateTime? m_start;

        /// <summary>The time the person's part ends when it is not the activity's end (set for a new entry).</summary>
        private readonly DateTime? m_end;

        /// <summary>Deletes the entry unless it is locked, not stored or gone already; IsDeleted tells which.</summary>
        public override bool Delete()
        {
            IsDeleted = CastId != 0 && Connection.ExecuteNonQuery("DELETE FROM Besetzung WHERE CastId = @p0 AND Gesperrt = @p1", CastId, false) > 0;
            return IsDeleted;
        }
    }
}
