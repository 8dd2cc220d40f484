/*
 * Maps one row of the function query onto read-only properties. The constructor reads the record
 * by position, so the column order of SelectSql and the indexes below must stay in step.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table BuehnenJahrbuchFunction: a function of the stage yearbook (Buehnenjahrbuch) into which contracts are sorted.</summary>
    public class ts_DataBuehnenJahrbuchFunction : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.FunctionId, t.SubdivisionId, t.Name, t.Sort, t.SortByGender, t.Archiv, t.LastModified, t.UserModified FROM BuehnenJahrbuchFunction t";

        internal ts_DataBuehnenJahrbuchFunction(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indexes 0 to 5 follow the SELECT list. The trailing LastModified and UserModified
            // columns are not read here.
            FunctionId = Field<int>(record, 0);
            SubdivisionId = Field<int>(record, 1);
            Name = Field<string>(record, 2);
            Sort = Field<int>(record, 3);
            SortByGender = Field<bool>(record, 4);
            Archiv = Field<bool>(record, 5);
        }

        /// <summary>
        /// The row's key is FunctionId.
        /// </summary>
        public override int Value
        {
            get { return FunctionId; }
        }

        public int FunctionId { get; private set; }

        public int SubdivisionId { get; private set; }

        public string Name { get; private set; }

        public int Sort { get; private set; }

        public bool SortByGender { get; private set; }

        internal bool Archiv { get; private set; }
    }
}
