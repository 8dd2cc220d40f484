using System.Collections.Generic;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table SalaryLevel: a salary level (a pay scale group) with its hourly rates over time.</summary>
    public class ts_DataSalaryLevel : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.SalaryLevelId, t.SalaryLevelName, t.SalaryLevelShortName, t.LastModified, t.UserModified FROM SalaryLevel t";

        private List<ts_DataSalaryLevelData> m_data;

        internal ts_DataSalaryLevel(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            SalaryLevelId = Field<int>(record, 0);
            SalaryLevelName = Field<string>(record, 1);
            SalaryLevelShortName = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return SalaryLevelId; }
        }

        public int SalaryLevelId { get; private set; }

        public string SalaryLevelName { get; private set; }

        public string SalaryLevelShortName { get; private set; }

        /// <summary>The rates of the level, each valid for a period, ordered by start.</summary>
        public IList<ts_DataSalaryLevelData> SalaryLevelData
        {
            get
            {
                return m_data ?? (m_data = Connection.Load(ts_DataSalaryLevelData.SelectSql + " WHERE t.SalaryLevelId = @p0 ORDER BY t.ValidFrom",
                    record => new ts_DataSalaryLevelData(Connection, record), SalaryLevelId));
            }
        }

        public override string ToString()
        {
            return SalaryLevelName;
        }
    }
}
