using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The bonuses of a cast entry (none for a number below 1: a collection to make new bonuses with).</summary>
    public class ts_DataCastBonus_C : List<ts_DataCastBonus>
    {
        private readonly TsDBA m_connection;

        /// <summary>An empty collection to make new bonuses with.</summary>
        public ts_DataCastBonus_C(TsDBA connection) : this(connection, 0)
        {
        }

        public ts_DataCastBonus_C(TsDBA connection, int castId)
        {
            m_connection = connection;
            if (castId > 0)
                AddRange(connection.Load(ts_DataCastBonus.SelectSql + " WHERE t.CastId = @p0", r => new ts_DataCastBonus(connection, r), castId));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataCastBonus GetNew()
        {
            return new ts_DataCastBonus(m_connection);
        }
    }
}
