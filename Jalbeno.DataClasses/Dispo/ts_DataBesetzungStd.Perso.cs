/*
 * Adds the staff-planning fields to a role (work group, needed count, count-down) and the Save
 * that writes the role as one row of BesetzungStd. The connection-only constructor makes a role
 * with Rolleid 0, which Save treats as new: it takes MAX(Rolleid)+1 as the id, inserts the row,
 * and from then on updates by that id. Database errors come back as false with their message;
 * other exceptions pass through.
 */
using System;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.PersBedarf;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStd
    {
        /// <summary>
        /// Rolleid stays 0 here, which marks the role as not yet saved.
        /// </summary>
        internal ts_DataBesetzungStd(TsDBA connection) : base(connection)
        {
        }

        /// <summary>The work group of a staff role (a task of the staff); null for a role of the cast.</summary>
        public int? ABGruppeID { get; set; }

        public ts_DataABGruppe ABGruppe
        {
            // Read by key from the basic cache; a null id gives null without a lookup.
            get { return ABGruppeID == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataABGruppe>(ts_BasicData.ABGruppe, ABGruppeID.Value); }
            set { ABGruppeID = value == null ? (int?)null : value.ABGruppeID; }
        }

        /// <summary>How many staff the role needs.</summary>
        public int Anzahl { get; set; }

        /// <summary>The count-down (activity type of the production) the demand belongs to; null when none.</summary>
        public int? CountDownID { get; set; }

        public ts_DataCountDown CountDown
        {
            // Queries the database on every get; no matching row gives null.
            get { return CountDownID == null ? null : Connection.Load(ts_DataCountDown.SelectSql + " WHERE t.CountDownID = @p0", record => new ts_DataCountDown(Connection, record), CountDownID.Value).FirstOrDefault(); }
            set { CountDownID = value == null ? (int?)null : value.CountDownID; }
        }

        /// <summary>Inserts the role or updates it; false with the database's message when it refuses.</summary>
        public override bool Save(out string message)
        {
            message = string.Empty;
            try
            {
                // Touch runs before the statements, so LastModified and UserModified are bound
                // after it has run.
                Touch();
                if (Rolleid == 0)
                {
                    // COALESCE makes the first id 1 on an empty table; with ids 3 and 7 stored,
                    // the new role gets 8.
                    Rolleid = Convert.ToInt32(Connection.ExecuteScalar("SELECT COALESCE(MAX(Rolleid), 0) + 1 FROM BesetzungStd"));
                    Connection.ExecuteNonQuery("INSERT INTO BesetzungStd (Rolleid, Snr, RoleExport, Pos, GruppeID, ABGruppeID, Anzahl, CountDownID, LastModified, UserModified, StartOffset, EndOffset, Exklusiv, IsInactive) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                        Rolleid, Snr, RoleExport, Pos, GruppeID, ABGruppeID, Anzahl, CountDownID, LastModified, UserModified.UserName, StartOffset, EndOffset, Exklusiv, IsInactive);
                }
                else
                {
                    // Arguments bind by position to @p0 onwards, so Rolleid sits at index 9,
                    // between UserModified and StartOffset. The list and the placeholders must
                    // change together.
                    Connection.ExecuteNonQuery("UPDATE BesetzungStd SET Snr = @p0, RoleExport = @p1, Pos = @p2, GruppeID = @p3, ABGruppeID = @p4, Anzahl = @p5, CountDownID = @p6, LastModified = @p7, UserModified = @p8, " +
                        "StartOffset = @p10, EndOffset = @p11, Exklusiv = @p12, IsInactive = @p13 WHERE Rolleid = @p9",
                        Snr, RoleExport, Pos, GruppeID, ABGruppeID, Anzahl, CountDownID, LastModified, UserModified.UserName, Rolleid, StartOffset, EndOffset, Exklusiv, IsInactive);
                }
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only database exceptions are turned into a message.
                message = ex.Message;
                return false;
            }
        }
    }
}
