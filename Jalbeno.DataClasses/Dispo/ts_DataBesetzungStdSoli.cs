/*
 * Maps one row of BesetzungStdSoli, the basic cast of a role, and derives views on it. The role
 * fields (name, position, publishing) are read through the lazily loaded role. The four person
 * numbers become persons through the session cache; a person number of 0 marks an empty slot and
 * gives null everywhere. GetUnLockedPersons pairs each filled, unlocked slot with its 1-based
 * number. IsBasicCastOfProductionInSeason decides whether an entry applies to a production and
 * season, and treats SpzNr 0 as every season only when basic casts are not kept per season.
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
    /// <summary>One row of the table BesetzungStdSoli: the basic cast of a role in a season: up to four alternating persons, each of whom may be locked (not to be published).</summary>
    [DataClass("Basic casts")]
    public partial class ts_DataBesetzungStdSoli : ts_DataClass
    {
        /// <summary>
        /// The column order must match the indexes in the record constructor.
        /// </summary>
        internal const string SelectSql = "SELECT t.BesetzungStdSoliID, t.RolleID, t.Snr, t.SpzNr, t.BesSort, t.PersNr1, t.PersNr2, t.PersNr3, t.PersNr4, t.IsPerson1Locked, t.IsPerson2Locked, t.IsPerson3Locked, t.IsPerson4Locked, t.Gesperrt, t.UnderstudyPosition, t.LastModified, t.UserModified FROM BesetzungStdSoli t";

        /// <summary>
        /// Indexes 0 to 14 follow SelectSql.
        /// </summary>
        internal ts_DataBesetzungStdSoli(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            BesetzungStdSoliID = Field<int>(record, 0);
            RolleID = Field<int>(record, 1);
            Snr = Field<int>(record, 2);
            SpzNr = Field<int>(record, 3);
            BesSort = Field<int>(record, 4);
            PersNr1 = Field<int>(record, 5);
            PersNr2 = Field<int>(record, 6);
            PersNr3 = Field<int>(record, 7);
            PersNr4 = Field<int>(record, 8);
            IsPerson1Locked = Field<bool>(record, 9);
            IsPerson2Locked = Field<bool>(record, 10);
            IsPerson3Locked = Field<bool>(record, 11);
            IsPerson4Locked = Field<bool>(record, 12);
            Gesperrt = Field<bool>(record, 13);
            UnderstudyPosition = Field<int>(record, 14);
        }

        public override int Value
        {
            get { return BesetzungStdSoliID; }
        }

        internal int BesetzungStdSoliID { get; private set; }

        [Berichtsausgabe("Role no.")]
        public int RolleID { get; private set; }

        [Berichtsausgabe("Production no.")]
        public int Snr { get; private set; }

        [Berichtsausgabe("Season no.")]
        public int SpzNr { get; private set; }

        public int BesSort { get; set; }

        [Berichtsausgabe("Person no. 1")]
        public int PersNr1 { get; private set; }

        [Berichtsausgabe("Person no. 2")]
        public int PersNr2 { get; private set; }

        [Berichtsausgabe("Person no. 3")]
        public int PersNr3 { get; private set; }

        [Berichtsausgabe("Person no. 4")]
        public int PersNr4 { get; private set; }

        public bool IsPerson1Locked { get; private set; }

        public bool IsPerson2Locked { get; private set; }

        public bool IsPerson3Locked { get; private set; }

        public bool IsPerson4Locked { get; private set; }

        public bool Gesperrt { get; private set; }

        public int UnderstudyPosition { get; set; }

        /// <summary>
        /// Holds the role once it is loaded or set.
        /// </summary>
        private ts_DataBesetzungStd m_role;

        /// <summary>The role.</summary>
        public ts_DataBesetzungStd BesetzungStd
        {
            get
            {
                // Loads the role by RolleID on first need. When no role row exists the field stays
                // null, and each later get queries again.
                return m_role ?? (m_role = Connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0", record => new ts_DataBesetzungStd(Connection, record), RolleID).FirstOrDefault());
            }
            set
            {
                // Also copies the role's id and production, which keeps RolleID and Snr in step
                // with the role; null sets both to 0.
                m_role = value;
                RolleID = value == null ? 0 : value.Rolleid;
                Snr = value == null ? 0 : value.Snr;
            }
        }

        [Berichtsausgabe("Role")]
        public string Rolle
        {
            // This getter and the ones below fall back to an empty or zero value when the role is
            // missing.
            get { return BesetzungStd == null ? string.Empty : BesetzungStd.RoleExport; }
        }

        public int Pos
        {
            get { return BesetzungStd == null ? 0 : BesetzungStd.Pos; }
        }

        public int Leporello
        {
            get { return BesetzungStd == null ? 0 : BesetzungStd.Leporello; }
        }

        public int Plakat
        {
            get { return BesetzungStd == null ? 0 : BesetzungStd.Plakat; }
        }

        public int RolleLtgID
        {
            get { return BesetzungStd == null ? 0 : BesetzungStd.RolleLtgID; }
        }

        public eInVst StdVst
        {
            // Without a role the value is eInVst.Ja.
            get { return BesetzungStd == null ? eInVst.Ja : BesetzungStd.StdVst; }
        }

        /// <summary>Published when its role is.</summary>
        public bool Publish
        {
            get { return BesetzungStd != null && BesetzungStd.Publish; }
        }

        public ts_DataPersonal Person1
        {
            // Slot 1 is index 0 of Person.
            get { return Person[0]; }
            // Only the first person number changes; null empties slot 1.
            set { PersNr1 = value == null ? 0 : value.PersNr; }
        }

        /// <summary>The four persons (null for an empty slot or a person number without a row).</summary>
        public ts_DataPersonal[] Person
        {
            // Builds a new array on each get, with index i taken from PersNr(i+1) and looked up in
            // the cache.
            get { return new[] { PersNr1, PersNr2, PersNr3, PersNr4 }.Select(GetPerson).ToArray(); }
        }

        /// <summary>The persons of the filled slots.</summary>
        public IEnumerable<ts_DataPersonal> Persons
        {
            get { return Person.Where(p => p != null); }
        }

        /// <summary>The persons of the filled slots that are not locked, each with its slot number (1 to 4).</summary>
        public IEnumerable<Tuple<int, ts_DataPersonal>> GetUnLockedPersons()
        {
            // locked[i] belongs to persons[i], and both stand for slot i+1.
            bool[] locked = { IsPerson1Locked, IsPerson2Locked, IsPerson3Locked, IsPerson4Locked };
            ts_DataPersonal[] persons = Person;
            // Example: slots 1 and 4 filled and unlocked, slot 2 empty and slot 3 filled but
            // locked give (1, person 1) and (4, person 4). ToList fixes the result at the time of
            // the call.
            return Enumerable.Range(0, 4).Where(i => persons[i] != null && !locked[i]).Select(i => Tuple.Create(i + 1, persons[i])).ToList();
        }

        /// <summary>
        /// Whether the entry is the basic cast of the production in the season: an entry of that season,
        /// or, when basic casts are not kept per season (ts_evt.BesetzungNachSPZ), one without season.
        /// </summary>
        public bool IsBasicCastOfProductionInSeason(int productionId, ts_DataSpielzeit season)
        {
            // An entry of another production never matches, whatever its season.
            if (Snr != productionId)
            {
                return false;
            }
            // season must not be null. Example: with per-season casts off, an entry with SpzNr 0
            // matches any season; with them on, only an entry with the same SpzNr matches.
            return SpzNr == season.SpzNr || (!ts_evt.BesetzungNachSPZ && SpzNr == 0);
        }

        private static ts_DataPersonal GetPerson(int persNr)
        {
            // 0 means an empty slot and gives null without a cache lookup.
            return persNr == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(persNr);
        }
    }
}
