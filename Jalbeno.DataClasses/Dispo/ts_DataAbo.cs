/*
 * Maps one Abo row to a read-only object: its number, short name and long name are read by
 * position in SelectSql's order, and Value returns ZuAbo. The attributes give the class and its
 * properties their labels.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Abo: a subscription.</summary>
    [DataClass("Subscriptions")]
    public class ts_DataAbo : ts_DataClass
    {
        /// <summary>
        /// The constructor reads indexes 0 to 2 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.ZuAbo, t.Name, t.LongName, t.LastModified, t.UserModified FROM Abo t";

        internal ts_DataAbo(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZuAbo = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            LongName = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return ZuAbo; }
        }

        [Berichtsausgabe("Subscription no.")]
        public int ZuAbo { get; private set; }

        [Berichtsausgabe("Short name")]
        public string Name { get; private set; }

        [Berichtsausgabe("Name")]
        public string LongName { get; private set; }
    }
}
