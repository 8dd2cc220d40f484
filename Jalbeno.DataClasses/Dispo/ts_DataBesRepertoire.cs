using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table BesRepertoire: a role of a production that a person has in the repertoire (can be cast in).</summary>
    public class ts_DataBesRepertoire : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.BesRepertoireID, t.Snr, t.RolleID, t.PersNr, t.LastModified, t.UserModified FROM BesRepertoire t";

        internal ts_DataBesRepertoire(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            BesRepertoireID = Field<int>(record, 0);
            Snr = Field<int>(record, 1);
            RolleID = Field<int>(record, 2);
            PersNr = Field<int>(record, 3);
        }

        public override int Value
        {
            get { return BesRepertoireID; }
        }

        internal int BesRepertoireID { get; private set; }

        public int Snr { get; private set; }

        public int RolleID { get; private set; }

        public int PersNr { get; private set; }

        /// <summary>The role.</summary>
        public ts_DataBesetzungStd BesetzungStd
        {
            get { return Global.ts_evt.DataCache.GetDataByPK<ts_DataBesetzungStd_C, ts_DataBesetzungStd>(RolleID); }
        }
    }
}
