/*
 * Maps one row of BuehnenJahrbuchForm, a form that belongs to a department through DepartmentId.
 * The constructor reads the columns by their index in SelectSql, so both must change together.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table BuehnenJahrbuchForm: a form of the stage yearbook (Buehnenjahrbuch) into which contracts are sorted.</summary>
    public class ts_DataBuehnenJahrbuchForm : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.FormId, t.DepartmentId, t.Name, t.DisplayName, t.OrderIndex, t.Archiv, t.LastModified, t.UserModified FROM BuehnenJahrbuchForm t";

        internal ts_DataBuehnenJahrbuchForm(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indexes 0 to 5 follow SelectSql; the last two columns are not read here.
            FormId = Field<int>(record, 0);
            DepartmentId = Field<int>(record, 1);
            Name = Field<string>(record, 2);
            DisplayName = Field<string>(record, 3);
            OrderIndex = Field<int>(record, 4);
            Archiv = Field<bool>(record, 5);
        }

        public override int Value
        {
            get { return FormId; }
        }

        public int FormId { get; private set; }

        /// <summary>
        /// The department the form belongs to, matching BuehnenJahrbuchDepartment.DepartmentId.
        /// </summary>
        public int DepartmentId { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// Name and DisplayName are read from separate columns and can differ.
        /// </summary>
        public string DisplayName { get; private set; }

        public int OrderIndex { get; private set; }

        internal bool Archiv { get; private set; }
    }
}
