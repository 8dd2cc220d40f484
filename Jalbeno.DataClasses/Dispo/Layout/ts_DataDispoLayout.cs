/*
 * Wraps one HDMVorlage row as a read-only object holding its id and name. The columns are read by
 * position in SelectSql's order, and ToString returns the name, so text displays show the layout
 * by name.
 */
using System.Data;

namespace Jalbeno.DataClasses.Dispo.Layout
{
    /// <summary>One row of the table HDMVorlage: a layout (template) of the calendar view.</summary>
    public class ts_DataDispoLayout : ts_DataClass
    {
        /// <summary>
        /// The constructor reads index 0 as the id and index 1 as the name.
        /// </summary>
        internal const string SelectSql = "SELECT t.HDMVorlageID, t.Name, t.LastModified, t.UserModified FROM HDMVorlage t";

        internal ts_DataDispoLayout(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            HDMVorlageID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
        }

        public override int Value
        {
            get { return HDMVorlageID; }
        }

        public int HDMVorlageID { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
