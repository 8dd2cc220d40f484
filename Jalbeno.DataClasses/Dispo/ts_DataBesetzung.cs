/*
 * Holds one cast entry read from Besetzung, joined to Auff for the activity date, for reports and
 * lookups. Every column property has a private setter and only the record constructor fills them.
 * Related data is reached by id: the role is loaded once from BesetzungStd and kept, and the
 * person comes from ts_evt.DataCache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Besetzung: a person cast in a role for an activity; Datum is the date of the activity.</summary>
    [DataClass("Casts")]
    public class ts_DataBesetzung : ts_DataClass
    {
        /// <summary>
        /// The inner JOIN drops cast rows whose AuffNr has no Auff row, and it supplies Datum at
        /// index 10.
        /// </summary>
        internal const string SelectSql = "SELECT t.CastId, t.AuffNr, t.RolleId, t.PersNr, t.Pos, t.CastOrderIndex, t.Gesperrt, t.Publish, t.IsCover, t.CastStatusID, a.Datum, t.LastModified, t.UserModified FROM Besetzung t JOIN Auff a ON a.AuffNr = t.AuffNr";

        internal ts_DataBesetzung(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indices 0 to 10 follow SelectSql, and LastModified and UserModified at 11 and 12 are
            // not read here.
            CastId = Field<int>(record, 0);
            AuffNr = Field<int>(record, 1);
            RolleId = Field<int>(record, 2);
            PersNr = Field<int>(record, 3);
            Pos = Field<int>(record, 4);
            CastOrderIndex = Field<int>(record, 5);
            Gesperrt = Field<bool>(record, 6);
            Publish = Field<bool>(record, 7);
            IsCover = Field<bool>(record, 8);
            CastStatusID = Field<int>(record, 9);
            Datum = Field<DateTime>(record, 10);
        }

        public override int Value
        {
            // The cast id serves as this data class's Value.
            get { return CastId; }
        }

        [Berichtsausgabe("Cast no.")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ts_DataBesetzung_CastId", ResourceType = typeof(Properties.Resources))]
        public int CastId { get; private set; }

        [Berichtsausgabe("Activity no.")]
        public int AuffNr { get; private set; }

        [Berichtsausgabe("Role no.")]
        public int RolleId { get; private set; }

        [Berichtsausgabe("Person no.")]
        public int PersNr { get; private set; }

        [Berichtsausgabe("Position")]
        public int Pos { get; private set; }

        public int CastOrderIndex { get; private set; }

        public bool Gesperrt { get; private set; }

        public bool Publish { get; private set; }

        /// <summary>An understudy (cover) entry.</summary>
        internal bool IsCover { get; private set; }

        [Berichtsausgabe("Cast state no.")]
        [TableRelation(typeof(ts_DataCastStatus), "Cast state no.", "Cast state no.")]
        public int CastStatusID { get; private set; }

        public DateTime Datum { get; private set; }

        private ts_DataBesetzungStd m_role;

        public ts_DataBesetzungStd Role
        {
            get
            {
                // Cached after the first successful lookup. When no BesetzungStd row has this
                // RolleId the result stays null and the query runs again on the next read.
                return m_role ?? (m_role = Connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0", record => new ts_DataBesetzungStd(Connection, record), RolleId).FirstOrDefault());
            }
        }

        /// <summary>The name of the role.</summary>
        [Berichtsausgabe("Role")]
        public string Rolle
        {
            // Returns an empty string, never null, when the role is missing, so report output
            // needs no null check.
            get { return Role == null ? string.Empty : Role.RoleExport; }
        }

        [TableRelation(typeof(ts_DataPersonal), "Person no.", "Person no.")]
        public ts_DataPersonal Person
        {
            // PersNr 0 means no person and returns null without asking the cache.
            get { return PersNr == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(PersNr); }
        }
    }
}
