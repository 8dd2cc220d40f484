/*
 * Describes bjbdepartments.csv, the stage yearbook departments, as a DepartmentId identity column
 * followed by a string Name and an integer Sort column, each added with a value selector and a
 * second property selector.
 */
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of bjbdepartments.csv, the departments of the stage yearbook.</summary>
    public class BuehnenJahrbuchDepartmentDataBuilder : KeyedDataBuilder<ts_DataBuehnenJahrbuchDepartment>
    {
        public const string FileName = "bjbdepartments.csv";

        public const string IdentityColumnName = "DepartmentId";

        /// <summary>
        /// The identity value of each row is read from DepartmentId and written under the
        /// DepartmentId column.
        /// </summary>
        public BuehnenJahrbuchDepartmentDataBuilder() : base(FileName, "Name", typeof(ts_DataBuehnenJahrbuchDepartment_C), IdentityColumnName, data => data.DepartmentId)
        {
            Add("Name", CsvDataType.String, data => data.Name, a => a.Name);
            Add("Sort", CsvDataType.Int, data => data.Sort, a => a.Sort);
        }
    }
}
