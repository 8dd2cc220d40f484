/*
 * Maps one PersContractValidationType row to a read-only object whose constructor reads id, name
 * and the optional start status id by position. The start status is looked up in the shared status
 * cache on each read. The steps are loaded by one query on first read and then kept.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersContractValidationType: the sequence of statuses a contract type's contracts run through.</summary>
    public partial class ts_DataPersContractValidationType : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ValidationTypeId, t.Name, t.NewContractStatusNr, t.LastModified, t.UserModified FROM PersContractValidationType t";

        private List<ts_DataPersContractValidationStatus> m_status;

        internal ts_DataPersContractValidationType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ValidationTypeId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            m_newContractStatusNr = Field<int?>(record, 2);
        }

        public override int Value
        {
            get { return ValidationTypeId; }
        }

        internal int ValidationTypeId { get; private set; }

        public string Name { get; private set; }

        private readonly int? m_newContractStatusNr;

        /// <summary>The status new contracts of the types with this sequence start in; null for none.</summary>
        public ts_DataPersContractStatus ContractStatusForNewContracts
        {
            get
            {
                // The stored id is matched against VertragsStatusNr in the cached status list; an
                // id with no cached status also gives null.
                return m_newContractStatusNr == null ? null
                    : Global.ts_evt.BasicCache.GetData_C<ts_DataPersContractStatus_C>(Global.ts_BasicData.StatusProj).FirstOrDefault(st => st.VertragsStatusNr == m_newContractStatusNr.Value);
            }
        }

        /// <summary>The steps, ordered by Sort.</summary>
        public IList<ts_DataPersContractValidationStatus> PersContractValidationStatus
        {
            get
            {
                // Cached after the first read, including an empty list, so steps changed in the
                // database later are not seen by this object.
                return m_status ?? (m_status = Connection.Load(ts_DataPersContractValidationStatus.SelectSql + " WHERE t.ValidationTypeId = @p0 ORDER BY t.Sort",
                    record => new ts_DataPersContractValidationStatus(Connection, record), ValidationTypeId));
            }
        }
    }
}
