using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The time account values of a contract, ordered by month; makes new ones.</summary>
    public partial class ts_DataZeitkontenMonat_C : List<ts_DataZeitkontenMonat>
    {
        private readonly TsDBA m_connection;

        public ts_DataZeitkontenMonat_C(TsDBA connection, ts_DataPersContract contract)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataZeitkontenMonat.SelectSql + " WHERE t.VertragsNr = @p0 ORDER BY t.JahrMonat, t.Sort",
                record => new ts_DataZeitkontenMonat(connection, record), contract.VertragsNr));
            ForEach(v => v.Contract = contract);
        }

        /// <summary>The values of the kind of a contract.</summary>
        public ts_DataZeitkontenMonat_C(TsDBA connection, ts_DataPersContract contract, ts_DataZeitkontenMonat.eZmType zmType)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataZeitkontenMonat.SelectSql + " WHERE t.VertragsNr = @p0 AND t.ZmType = @p1 ORDER BY t.JahrMonat, t.Sort",
                record => new ts_DataZeitkontenMonat(connection, record), contract.VertragsNr, zmType));
            ForEach(v => v.Contract = contract);
        }

        /// <summary>A new, unsaved value of the contract.</summary>
        public ts_DataZeitkontenMonat GetNew(ts_DataPersContract contract)
        {
            return new ts_DataZeitkontenMonat(m_connection) { Contract = contract };
        }
    }
}
