/*
 * Holds one read-only row of the Resource table, read once from a record. The resource type is
 * resolved from the shared basic-data cache rather than from the database.
 */
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Resource: a resource (an instrument such as a violin) of a resource type.</summary>
    public class ts_DataInstrumentResource : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ResourceId, t.Name, t.ResourceTypeId, t.LastModified, t.UserModified FROM Resource t";

        internal ts_DataInstrumentResource(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indexes 0 to 2 follow the column order of SelectSql.
            ResourceId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            ResourceTypeId = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return ResourceId; }
        }

        public int ResourceId { get; private set; }

        public string Name { get; private set; }

        public int ResourceTypeId { get; private set; }

        /// <summary>
        /// The getter searches the cached ResourceType list for the stored ResourceTypeId. It
        /// returns null when no cached type has that id.
        /// </summary>
        public ts_DataResourceType ResourceType
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataResourceType_C>().FirstOrDefault(t => t.ResourceTypeId == ResourceTypeId); }
        }

        /// <summary>
        /// Returns Name as stored, so it is null when the Name column is null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
