/*
 * Loads all qualification categories sorted by name, and makes new unstored ones on the connection
 * they were loaded with.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The categories of qualifications.</summary>
    public class ts_DataQualificationCategory_C : List<ts_DataQualificationCategory>
    {
        private readonly TsDBA m_connection;

        public ts_DataQualificationCategory_C(TsDBA connection)
        {
            m_connection = connection;
            // There is no condition: every row of QualificationCategory is loaded, and an empty
            // table gives an empty list.
            AddRange(connection.Load(ts_DataQualificationCategory.SelectSql + " ORDER BY t.Name", record => new ts_DataQualificationCategory(connection, record)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataQualificationCategory GetNew()
        {
            return new ts_DataQualificationCategory(m_connection);
        }
    }
}
