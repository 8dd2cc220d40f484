using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Departments' notes on productions; a collection to make new ones with.</summary>
    public class ts_DataProductionDepartmentInfo_C : List<ts_DataProductionDepartmentInfo>
    {
        private readonly TsDBA m_connection;

        public ts_DataProductionDepartmentInfo_C(TsDBA connection)
        {
            m_connection = connection;
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataProductionDepartmentInfo GetNew()
        {
            return new ts_DataProductionDepartmentInfo(m_connection);
        }
    }
}
