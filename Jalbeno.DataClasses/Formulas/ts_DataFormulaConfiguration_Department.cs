/*
 * Maps one row of FormulaConfigurationDepartment, a link between a department and a formula
 * configuration. The record constructor reads by position and calls MarkSaved. The overrides of
 * Table, KeyColumn, Columns, GetValues and Key give ts_DataEditable what it needs to insert,
 * update or delete the row.
 */
using System.Data;

namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>One row of the table FormulaConfigurationDepartment: a formula configuration a department of the duty roster shows.</summary>
    public class ts_DataFormulaConfiguration_Department : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.FormulaConfigurationDepartmentId, t.DepartmentId, t.FormulaConfigurationId, t.LastModified, t.UserModified FROM FormulaConfigurationDepartment t";

        internal ts_DataFormulaConfiguration_Department(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataFormulaConfiguration_Department(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // The indices follow the column order of SelectSql.
            FormulaConfigurationDepartmentId = Field<int>(record, 0);
            DepartmentId = Field<int>(record, 1);
            FormulaConfigurationId = Field<int>(record, 2);
            MarkSaved();
        }

        protected override string Table { get { return "FormulaConfigurationDepartment"; } }

        protected override string KeyColumn { get { return "FormulaConfigurationDepartmentId"; } }

        /// <summary>
        /// The order must match GetValues, which the base pairs with these names by position.
        /// </summary>
        protected override string[] Columns { get { return new[] { "DepartmentId", "FormulaConfigurationId" }; } }

        protected override object[] GetValues()
        {
            return new object[] { DepartmentId, FormulaConfigurationId };
        }

        protected override int Key
        {
            get { return FormulaConfigurationDepartmentId; }
            // The setter lets the base store the key it receives when it inserts the row.
            set { FormulaConfigurationDepartmentId = value; }
        }

        public int FormulaConfigurationDepartmentId { get; private set; }

        public int DepartmentId { get; set; }

        public int FormulaConfigurationId { get; set; }
    }
}
