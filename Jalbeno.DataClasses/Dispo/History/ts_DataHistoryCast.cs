using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table HistoryCast: a replacement in the cast of an activity (who was cast, who replaced them, when and why).</summary>
    public class ts_DataHistoryCast : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.HistoryCastID, t.AuffNr, t.RolleId, t.PersNr, t.ReplacementPersNr, t.Datum, t.Note, t.LastModified, t.UserModified FROM HistoryCast t";

        internal ts_DataHistoryCast(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            HistoryCastID = Field<int>(record, 0);
            AuffNr = Field<int>(record, 1);
            RolleId = Field<int?>(record, 2);
            PersNr = Field<int>(record, 3);
            ReplacementPersNr = Field<int?>(record, 4);
            Datum = Field<DateTime>(record, 5);
            Note = Field<string>(record, 6);
        }

        /// <summary>Records that the person cast in the role of the activity was replaced by another one, now, with the note.</summary>
        public static void Write(TsDBA connection, ts_DataAuff activity, ts_DataBesetzungStd role, int persNr, int replacementPersNr, string note)
        {
            connection.ExecuteNonQuery("INSERT INTO HistoryCast (AuffNr, RolleId, PersNr, ReplacementPersNr, Datum, Note, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p4, @p6)",
                activity.AuffNr, role == null ? (object)null : role.Rolleid, persNr, replacementPersNr == 0 ? (object)null : replacementPersNr, DateTime.Now, note, connection.UserName);
        }

        public override int Value
        {
            get { return HistoryCastID; }
        }

        public int HistoryCastID { get; private set; }

        public int AuffNr { get; private set; }

        public int? RolleId { get; private set; }

        public int PersNr { get; private set; }

        public int? ReplacementPersNr { get; private set; }

        public DateTime Datum { get; private set; }

        public string Note { get; private set; }
    }
}
