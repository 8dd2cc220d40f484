using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table DepartmentCollective: a collective (a contact standing for a whole group, such as the chorus) of a department.</summary>
    public class ts_DataDepartmentCollective : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.DepartmentCollectiveID, t.DienstplanArtenID, t.PersNr, t.LastModified, t.UserModified FROM DepartmentCollective t";

        private ts_DataPersonal m_person;

        internal ts_DataDepartmentCollective(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DepartmentCollectiveID = Field<int>(record, 0);
            DienstplanArtenID = Field<int>(record, 1);
            PersonId = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return DepartmentCollectiveID; }
        }

        public int DepartmentCollectiveID { get; private set; }

        public int DienstplanArtenID { get; private set; }

        /// <summary>The collective's contact number (PersNr).</summary>
        public int PersonId { get; private set; }

        public ts_DataPersonal Person
        {
            get { return m_person ?? (m_person = Connection.Load(ts_DataPersonal.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersonal(Connection, record), PersonId).FirstOrDefault()); }
        }
    }
}
