/*
 * Maps one row of BuehnenJahrbuchDepartment. The constructor reads the columns by their index in
 * SelectSql, so the two must change together.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table BuehnenJahrbuchDepartment: a department of the stage yearbook (Buehnenjahrbuch) into which contracts are sorted.</summary>
    public class ts_DataBuehnenJahrbuchDepartment : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.DepartmentId, t.Name, t.Sort, t.Archiv, t.LastModified, t.UserModified FROM BuehnenJahrbuchDepartment t";

        internal ts_DataBuehnenJahrbuchDepartment(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indexes 0 to 3 follow SelectSql; LastModified and UserModified are not read here.
            DepartmentId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Sort = Field<int>(record, 2);
            Archiv = Field<bool>(record, 3);
        }

        public override int Value
        {
            get { return DepartmentId; }
        }

        public int DepartmentId { get; private set; }

        public string Name { get; private set; }

        public int Sort { get; private set; }

        /// <summary>
        /// The collection uses the Archiv column to hide archived departments.
        /// </summary>
        internal bool Archiv { get; private set; }
    }
}
