/*
 * Reads one resource type from a data row into read-only properties. Unlike the column-mapped
 * records, it has no setters and is built only from a record.
 */
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ResourceType: a kind of resources with its category.</summary>
    public class ts_DataResourceType : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ResourceTypeId, t.Name, t.Category, t.LastModified, t.UserModified FROM ResourceType t";

        internal ts_DataResourceType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Positions 0 to 2 follow the column order of SelectSql; changing that order means
            // changing these indexes.
            ResourceTypeId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Category = Field<ResourceTypeCategory>(record, 2);
        }

        public override int Value
        {
            get { return ResourceTypeId; }
        }

        public int ResourceTypeId { get; private set; }

        public string Name { get; private set; }

        public ResourceTypeCategory Category { get; private set; }
    }
}
