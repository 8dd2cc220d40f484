using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table RoleSeason: a role of a production in a season, with the fee per performance reckoned for a guest not yet named (NN).</summary>
    public class ts_DataRole_Season : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.RoleSeasonId, t.Rolleid, t.SpzNr, t.GuestFee, t.LastModified, t.UserModified FROM RoleSeason t";

        private readonly ts_DataBesetzungStd m_role;

        internal ts_DataRole_Season(TsDBA connection, IDataRecord record, ts_DataBesetzungStd role) : base(connection, record)
        {
            RoleSeasonId = Field<int>(record, 0);
            SpzNr = Field<int>(record, 2);
            GuestFee = Field<double>(record, 3);
            m_role = role;
        }

        public override int Value
        {
            get { return RoleSeasonId; }
        }

        public int RoleSeasonId { get; private set; }

        public ts_DataBesetzungStd Role
        {
            get { return m_role; }
        }

        public int SpzNr { get; private set; }

        /// <summary>The fee per performance of an unnamed guest in the role.</summary>
        public double GuestFee { get; private set; }
    }
}
