/*
 * Maps one branch row onto read-only properties by column position. SparteID and Name carry
 * Berichtsausgabe labels, while Archiv is internal.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Sparte: a branch (opera, ballet, drama, ...).</summary>
    [DataClass("Branches")]
    public class ts_DataSparte : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.SparteID, t.Name, t.Archiv, t.LastModified, t.UserModified FROM Sparte t";

        internal ts_DataSparte(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indexes 0 to 2 follow SelectSql. The trailing LastModified and UserModified columns
            // are not read here.
            SparteID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Archiv = Field<bool>(record, 2);
        }

        public override int Value
        {
            get { return SparteID; }
        }

        [Berichtsausgabe("Branch no.")]
        public int SparteID { get; private set; }

        [Berichtsausgabe("Branch")]
        public string Name { get; private set; }

        internal bool Archiv { get; private set; }
    }
}
