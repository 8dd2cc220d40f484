using System.Collections.Generic;

namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>All formula configurations, ordered by code.</summary>
    public class ts_DataFormulaConfiguration_C : List<ts_DataFormulaConfiguration>
    {
        public ts_DataFormulaConfiguration_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataFormulaConfiguration.SelectSql + " ORDER BY t.Code", record => new ts_DataFormulaConfiguration(connection, record)));
        }

        /// <summary>The configurations shown in the module's views (withTracking is kept for the callers; the rows are read only).</summary>
        public ts_DataFormulaConfiguration_C(TsDBA connection, bool withTracking, ts_Module module)
            : this(connection)
        {
            RemoveAll(c => (c.Modul & module) == 0);
        }

        /// <summary>The configurations shown in the views of the department (those of its group's module).</summary>
        public ts_DataFormulaConfiguration_C(TsDBA connection, Perso.ts_DataDienstplanArten department)
            : this(connection, false, department == null || department.Gruppe == null ? ts_Module.Null : department.Gruppe.Modul)
        {
        }
    }
}
