/*
 * Adds editing to a basic cast entry: an IsNew test on id 0, a lazily read note, and Save and
 * Delete against BesetzungStdSoli. Save inserts when the id is 0, taking MAX+1 as the new id, and
 * updates otherwise. Delete removes the row and sets the id back to 0, so a later Save inserts the
 * entry again under a new id. The note is loaded from the database on first read unless it was set
 * before.
 */
using System;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStdSoli
    {
        /// <summary>
        /// True once m_note holds the note, whether it was read or set.
        /// </summary>
        private bool m_noteRead;
        private string m_note;

        /// <summary>
        /// The id stays 0, so IsNew is true until Save.
        /// </summary>
        internal ts_DataBesetzungStdSoli(TsDBA connection) : base(connection)
        {
        }

        public bool IsNew
        {
            get { return BesetzungStdSoliID == 0; }
        }

        /// <summary>The first person's number; null when the slot is empty.</summary>
        public int? PersonId1
        {
            // Slot 1 holds 0 when it is empty.
            get { return PersNr1 == 0 ? (int?)null : PersNr1; }
        }

        /// <summary>The season of the entry (null: every season).</summary>
        public ts_DataSpielzeit Season
        {
            // SpzNr 0 gives null without a query; otherwise the season is read from the database
            // on every get.
            get { return SpzNr == 0 ? null : Connection.Load(ts_DataSpielzeit.SelectSql + " WHERE t.SpzNr = @p0", record => new ts_DataSpielzeit(Connection, record), SpzNr).FirstOrDefault(); }
            set { SpzNr = value == null ? 0 : value.SpzNr; }
        }

        /// <summary>The note of the entry (BesetzungStdSoli.Note).</summary>
        public string Note
        {
            get
            {
                if (!m_noteRead)
                {
                    // A new entry has no row to read, so its note starts empty; a NULL column also
                    // becomes empty.
                    object value = IsNew ? null : Connection.ExecuteScalar("SELECT Note FROM BesetzungStdSoli WHERE BesetzungStdSoliID = @p0", BesetzungStdSoliID);
                    m_note = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
                    m_noteRead = true;
                }
                return m_note;
            }
            set
            {
                // Setting the note marks it as read, so a later get returns this value without a
                // query.
                m_note = value;
                m_noteRead = true;
            }
        }

        public bool Save()
        {
            string message;
            // Drops the message, leaving only success or failure.
            return Save(out message);
        }

        public override bool Save(out string message)
        {
            message = string.Empty;
            try
            {
                Touch();
                if (IsNew)
                {
                    // The first id on an empty table is 1; with stored ids 4 and 9, the new one is
                    // 10.
                    BesetzungStdSoliID = Convert.ToInt32(Connection.ExecuteScalar("SELECT COALESCE(MAX(BesetzungStdSoliID), 0) + 1 FROM BesetzungStdSoli"));
                    Connection.ExecuteNonQuery("INSERT INTO BesetzungStdSoli (BesetzungStdSoliID, RolleID, Snr, SpzNr, BesSort, PersNr1, UnderstudyPosition, Note, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                        BesetzungStdSoliID, RolleID, Snr, SpzNr, BesSort, PersNr1, UnderstudyPosition, Note, LastModified, UserModified.UserName);
                }
                else
                {
                    // Reading Note here loads the stored note if it was never read, so an
                    // untouched note is written back unchanged.
                    Connection.ExecuteNonQuery("UPDATE BesetzungStdSoli SET RolleID = @p0, Snr = @p1, SpzNr = @p2, BesSort = @p3, PersNr1 = @p4, UnderstudyPosition = @p5, Note = @p6, LastModified = @p7, UserModified = @p8 WHERE BesetzungStdSoliID = @p9",
                        RolleID, Snr, SpzNr, BesSort, PersNr1, UnderstudyPosition, Note, LastModified, UserModified.UserName, BesetzungStdSoliID);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                message = ex.Message;
                return false;
            }
        }

        public override bool Delete()
        {
            // An unsaved entry has no row, and false tells the caller that nothing was deleted.
            if (IsNew)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM BesetzungStdSoli WHERE BesetzungStdSoliID = @p0", BesetzungStdSoliID);
            // Set back to 0, so IsNew is true again.
            BesetzungStdSoliID = 0;
            return true;
        }
    }
}
