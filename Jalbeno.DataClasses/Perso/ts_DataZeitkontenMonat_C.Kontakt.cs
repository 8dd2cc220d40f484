using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZeitkontenMonat_C
    {
        /// <summary>The values of the kinds of a contract on the account, from the month (yyyyMM, 0: all) on.</summary>
        public ts_DataZeitkontenMonat_C(TsDBA connection, ts_DataPersContract contract, ts_DataZeitkonten account, IEnumerable<ts_DataZeitkontenMonat.eZmType> kinds, int fromYearMonth)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().Add("t.VertragsNr = {0}", contract.VertragsNr).Add("t.ZeitKtoNr = {0}", account.ZeitKtoNr).Add("t.JahrMonat >= {0}", fromYearMonth);
            where.AddIn("t.ZmType", kinds.Select(k => (object)(int)k));
            AddRange(connection.Load(ts_DataZeitkontenMonat.SelectSql + where + " ORDER BY t.JahrMonat, t.Sort", r => new ts_DataZeitkontenMonat(connection, r), where.Values));
            ForEach(v => v.Contract = contract);
        }

        /// <summary>Whether the user may write time account values of all contracts.</summary>
        public static bool HasGlobalWritePermission()
        {
            return ts_Security.GetPermission("Zeitkontenmonat") >= SQLRight.Write;
        }
    }
}
