/*
 * Loads the global settings of one section, those with no UserName, ordered by KeyName through the
 * current connection. GetNew falls back to the current connection whenever none was stored.
 */
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses
{
    public partial class ts_DataSetting_C
    {
        private TsDBA m_connection;

        /// <summary>The global settings of the section.</summary>
        public ts_DataSetting_C(string section)
        {
            m_connection = ts_evt.aktConnection;
            AddRange(m_connection.Load(ts_DataSetting.SelectSql + " WHERE Section = @p0 AND UserName IS NULL ORDER BY KeyName",
                record => new ts_DataSetting(m_connection, record), section));
        }

        /// <summary>A new global setting (not yet stored).</summary>
        public ts_DataSetting GetNew()
        {
            return new ts_DataSetting(m_connection ?? ts_evt.aktConnection);
        }
    }
}
