using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The roles of productions, ordered by production and position.</summary>
    public partial class ts_DataBesetzungStd_C : List<ts_DataBesetzungStd>
    {
        private readonly TsDBA m_connection;

        /// <summary>The role with a number (none when there is no such row); used by the session cache.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, int rolleId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0", record => new ts_DataBesetzungStd(connection, record), rolleId));
        }

        /// <summary>The staff roles of the productions in the work groups (for the count-downs) owned by groups of the module.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, ts_Module module, IEnumerable<ts_DataStueck> productions, IEnumerable<ts_DataABGruppe> workGroups, IEnumerable<ts_DataCountDown> countDowns)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().AddIn("t.Snr", productions.Select(p => p.SNr));
            where.Add("t.GruppeID IN (SELECT g.GruppeID FROM ModuleGroup g WHERE g.Modul = {0})", (int)module);
            where.AddIn("t.ABGruppeID", workGroups.Select(g => g.ABGruppeID));
            where.AddRaw("t.CountDownID IS NULL OR t.CountDownID IN " + where.In(countDowns.Select(c => c.CountDownID)));
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + where + " ORDER BY t.Snr, t.Pos", record => new ts_DataBesetzungStd(connection, record), where.Values));
        }

        /// <summary>The roles of the production owned by the group.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, ts_DataStueck production, ts_DataGroup group)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Snr = @p0 AND t.GruppeID = @p1 ORDER BY t.Pos", record => new ts_DataBesetzungStd(connection, record), production.SNr, group == null ? 0 : group.GruppeID));
        }

        /// <summary>The staff roles of the production in the work groups of the contract's department.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, ts_DataStueck production, Personal.ts_DataPersContract contract)
        {
            m_connection = connection;
            int department = contract.ContractPerso == null || contract.ContractPerso.Arbeitsbereich == null ? 0 : contract.ContractPerso.Arbeitsbereich.DienstplanArtenID;
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Snr = @p0 AND t.ABGruppeID IN (SELECT ab.ABGruppeID FROM AB ab WHERE ab.DienstplanArtenId = @p1) ORDER BY t.Pos",
                record => new ts_DataBesetzungStd(connection, record), production.SNr, department));
        }

        /// <summary>The roles of the production owned by groups of the module; with staffRoles only those of a work group.</summary>
        public ts_DataBesetzungStd_C(TsDBA connection, ts_DataStueck production, ts_Module module, bool staffRoles)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Snr = @p0 AND t.GruppeID IN (SELECT g.GruppeID FROM ModuleGroup g WHERE g.Modul = @p1)" + (staffRoles ? " AND t.ABGruppeID IS NOT NULL" : string.Empty) + " ORDER BY t.Pos",
                record => new ts_DataBesetzungStd(connection, record), production.SNr, (int)module));
        }

        /// <summary>A new role (saved with its Save); it is added to the collection.</summary>
        public ts_DataBesetzungStd GetNew()
        {
            var role = new ts_DataBesetzungStd(m_connection);
            Add(role);
            return role;
        }
    }
}
