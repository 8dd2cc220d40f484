/*
 * Maps one BesRepertoire row, a person's mastery of a role, to properties and back for the
 * editable base class. Related objects are reached through their ids. The production and person
 * come from ts_evt.DataCache, the role is loaded once and kept in m_role, and the kind of
 * repertoire is queried on each read. Setting a related object only changes the stored ids, and
 * setting the role also moves Snr to the role's production.
 */
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table BesRepertoire: a role of a production a person masters, and how (RepArt).</summary>
    public partial class ts_DataBesRepertoire : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.BesRepertoireID, t.Rolleid, t.PersNr, t.Snr, t.RepArtID, t.Memo, t.LastModified, t.UserModified FROM BesRepertoire t";

        private ts_DataBesetzungStd m_role;

        /// <summary>
        /// Starts an unsaved entry whose ids stay 0, and RepArtID null, until they are set.
        /// </summary>
        internal ts_DataBesRepertoire(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataBesRepertoire(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indices 0 to 5 follow the column order of SelectSql, and MarkSaved is called only
            // after every field is set.
            BesRepertoireID = Field<int>(record, 0);
            Rolleid = Field<int>(record, 1);
            PersNr = Field<int>(record, 2);
            Snr = Field<int>(record, 3);
            RepArtID = Field<int?>(record, 4);
            Memo = Field<string>(record, 5);
            MarkSaved();
        }

        protected override string Table { get { return "BesRepertoire"; } }

        protected override string KeyColumn { get { return "BesRepertoireID"; } }

        /// <summary>
        /// Must hold the same fields in the same order as GetValues.
        /// </summary>
        protected override string[] Columns { get { return new[] { "Rolleid", "PersNr", "Snr", "RepArtID", "Memo" }; } }

        protected override object[] GetValues()
        {
            return new object[] { Rolleid, PersNr, Snr, RepArtID, Memo };
        }

        protected override int Key
        {
            get { return BesRepertoireID; }
            set { BesRepertoireID = value; }
        }

        public int BesRepertoireID { get; private set; }

        public int Rolleid { get; private set; }

        public int PersNr { get; private set; }

        /// <summary>The production of the role.</summary>
        public int Snr { get; private set; }

        public int? RepArtID { get; private set; }

        /// <summary>A note on the person's qualification.</summary>
        public string Memo { get; set; }

        /// <summary>The production of the role.</summary>
        public ts_DataStueck Stueck
        {
            get { return Snr == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataStueck_C, ts_DataStueck>(Snr); }
        }

        public ts_DataBesetzungStd BesetzungStd
        {
            get
            {
                // A missing role is not cached as null, so a lookup that finds nothing is repeated
                // on each read.
                return m_role ?? (m_role = Connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0", record => new ts_DataBesetzungStd(Connection, record), Rolleid).FirstOrDefault());
            }
            set
            {
                m_role = value;
                // Rolleid and Snr are taken together from the role, so the production matches the
                // role that was set; null clears both to 0.
                Rolleid = value == null ? 0 : value.Rolleid;
                Snr = value == null ? 0 : value.Snr;
            }
        }

        public ts_DataPersonal Person
        {
            get { return PersNr == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(PersNr); }
            set { PersNr = value == null ? 0 : value.PersNr; }
        }

        public ts_DataRepArt RepArt
        {
            // Runs a query on every read, since nothing is cached.
            get { return RepArtID == null ? null : Connection.Load(ts_DataRepArt.SelectSql + " WHERE t.RepArtID = @p0", record => new ts_DataRepArt(Connection, record), RepArtID.Value).FirstOrDefault(); }
            set { RepArtID = value == null ? (int?)null : value.RepArtID; }
        }
    }
}
