using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table AB: a work area of a department (DienstplanArten) with the salary level its staff has by default.</summary>
    public partial class ts_DataArbeitsbereich : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ABId, t.Name, t.DienstplanArtenId, t.DefaultSalaryLevelId, t.LastModified, t.UserModified FROM AB t";

        private readonly int m_dienstplanArtenId;
        private readonly int? m_defaultSalaryLevelId;

        internal ts_DataArbeitsbereich(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ArbeitsbereichId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            m_dienstplanArtenId = Field<int>(record, 2);
            m_defaultSalaryLevelId = Field<int?>(record, 3);
        }

        public override int Value
        {
            get { return ArbeitsbereichId; }
        }

        public int ArbeitsbereichId { get; private set; }

        public string Name { get; private set; }

        /// <summary>The department of the work area.</summary>
        public ts_DataDienstplanArten DienstplanArten
        {
            get
            {
                return Connection.Load(ts_DataDienstplanArten.SelectSql + " WHERE t.DienstplanArtenId = @p0",
                    record => new ts_DataDienstplanArten(Connection, record), m_dienstplanArtenId).FirstOrDefault();
            }
        }

        /// <summary>The salary level new contracts of the work area get; null when there is none.</summary>
        public ts_DataSalaryLevel DefaultSalaryLevel
        {
            get { return m_defaultSalaryLevelId == null ? null : ts_DataSalaryLevel_C.GetSalaryLevel(Connection, m_defaultSalaryLevelId.Value); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
