/*
 * Holds one read-only row of ContractTypeContractFieldType, linking a template (VorlagenId) to an
 * extra field at position Sort. The field type is fetched on demand through the connection.
 */
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ContractTypeContractFieldType: an extra field the contracts of a contract type hold, at position Sort.</summary>
    public class ts_DataContractType_ContractFieldType : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.Id, t.VorlagenId, t.ContractFieldTypeId, t.Sort, t.LastModified, t.UserModified FROM ContractTypeContractFieldType t";

        /// <summary>
        /// The field type key is kept private and is only used by ContractFieldType to run its
        /// lookup.
        /// </summary>
        private readonly int m_contractFieldTypeId;

        internal ts_DataContractType_ContractFieldType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            Id = Field<int>(record, 0);
            VorlagenId = Field<int>(record, 1);
            m_contractFieldTypeId = Field<int>(record, 2);
            Sort = Field<int>(record, 3);
        }

        /// <summary>
        /// Value hands out the link row's own Id, not the field type key.
        /// </summary>
        public override int Value
        {
            get { return Id; }
        }

        internal int Id { get; private set; }

        internal int VorlagenId { get; private set; }

        public int Sort { get; private set; }

        /// <summary>
        /// Each read queries ContractFieldType again and returns a fresh object, or null when no
        /// row has the stored key.
        /// </summary>
        public ts_DataContractFieldType ContractFieldType
        {
            get
            {
                return Connection.Load(ts_DataContractFieldType.SelectSql + " WHERE t.ContractFieldTypeId = @p0",
                    record => new ts_DataContractFieldType(Connection, record), m_contractFieldTypeId).FirstOrDefault();
            }
        }
    }
}
