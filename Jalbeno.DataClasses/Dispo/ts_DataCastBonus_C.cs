using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The bonuses of a cast entry (castId -1: none, a collection to make new ones from).</summary>
    public class ts_DataCastBonus_C : List<ts_DataCastBonus>
    {
        private readonly TsDBA m_connection;

        public ts_DataCastBonus_C(TsDBA connection, int castId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataCastBonus.SelectSql + " WHERE t.CastId = @p0", record => new ts_DataCastBonus(connection, record), castId));
        }

        public ts_DataCastBonus GetNew()
        {
            return new ts_DataCastBonus(m_connection);
        }
    }
}
