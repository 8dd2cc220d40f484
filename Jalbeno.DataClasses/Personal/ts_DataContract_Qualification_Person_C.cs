using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The links of contracts to qualifications of their persons: those of a contract or those of a qualification of a person.</summary>
    public class ts_DataContract_Qualification_Person_C : List<ts_DataContract_Qualification_Person>
    {
        private readonly TsDBA m_connection;

        public ts_DataContract_Qualification_Person_C(TsDBA connection, int contractId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataContract_Qualification_Person.SelectSql + " WHERE t.ContractID = @p0", record => new ts_DataContract_Qualification_Person(connection, record), contractId));
        }

        public ts_DataContract_Qualification_Person_C(TsDBA connection, ts_DataQualification_Person qualification)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataContract_Qualification_Person.SelectSql + " WHERE t.QualificationPersonID = @p0", record => new ts_DataContract_Qualification_Person(connection, record), qualification.QualificationPersonID));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataContract_Qualification_Person GetNew()
        {
            return new ts_DataContract_Qualification_Person(m_connection);
        }
    }
}
