/*
 * Maps one row of the subdivision query onto read-only properties, reading the record by position.
 * SelectSql's column order and the indexes below must therefore change together.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table BuehnenJahrbuchSubdivision: a subdivision of the stage yearbook (Buehnenjahrbuch) into which contracts are sorted.</summary>
    public class ts_DataBuehnenJahrbuchSubdivision : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.SubdivisionId, t.FormId, t.Name, t.DisplayNumber, t.Sort, t.Archiv, t.LastModified, t.UserModified FROM BuehnenJahrbuchSubdivision t";

        internal ts_DataBuehnenJahrbuchSubdivision(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indexes 0 to 5 follow the SELECT list, and DisplayNumber is read as a string, not a
            // number. The trailing LastModified and UserModified columns are not read here.
            SubdivisionId = Field<int>(record, 0);
            FormId = Field<int>(record, 1);
            Name = Field<string>(record, 2);
            DisplayNumber = Field<string>(record, 3);
            Sort = Field<int>(record, 4);
            Archiv = Field<bool>(record, 5);
        }

        /// <summary>
        /// The row's key is SubdivisionId.
        /// </summary>
        public override int Value
        {
            get { return SubdivisionId; }
        }

        public int SubdivisionId { get; private set; }

        public int FormId { get; private set; }

        public string Name { get; private set; }

        public string DisplayNumber { get; private set; }

        public int Sort { get; private set; }

        internal bool Archiv { get; private set; }
    }
}
