using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The header settings of departments' duty rosters.</summary>
    public class ts_DataDienstplanArtenKopf_C : List<ts_DataDienstplanArtenKopf>
    {
        private readonly TsDBA m_connection;

        /// <summary>The setting with the key; -1 gives an empty collection to make new settings with GetNew.</summary>
        public ts_DataDienstplanArtenKopf_C(TsDBA connection, int dienstplanArtenKopfId)
        {
            m_connection = connection;
            if (dienstplanArtenKopfId >= 0)
                AddRange(connection.Load(ts_DataDienstplanArtenKopf.SelectSql + " WHERE t.DienstplanArtenKopfId = @p0", record => new ts_DataDienstplanArtenKopf(connection, record), dienstplanArtenKopfId));
        }

        /// <summary>A new setting (saved with its Save); it is added to the collection.</summary>
        public ts_DataDienstplanArtenKopf GetNew()
        {
            var setting = new ts_DataDienstplanArtenKopf(m_connection);
            Add(setting);
            return setting;
        }
    }
}
