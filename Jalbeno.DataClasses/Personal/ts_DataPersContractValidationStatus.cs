using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Kontakt;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table PersContractValidationStatus: a step (a contract status at position Sort) of
    /// a validation type; MailingList is the distribution list told when a contract reaches the step.
    /// </summary>
    public class ts_DataPersContractValidationStatus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ValidationStatusId, t.ValidationTypeId, t.VertragsStatusNr, t.Sort, t.VerteilerID, t.LastModified, t.UserModified FROM PersContractValidationStatus t";

        private readonly int? m_verteilerID;

        internal ts_DataPersContractValidationStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ValidationStatusId = Field<int>(record, 0);
            ValidationTypeId = Field<int>(record, 1);
            PersContractStatusId = Field<int>(record, 2);
            Sort = Field<int>(record, 3);
            m_verteilerID = Field<int?>(record, 4);
        }

        public override int Value
        {
            get { return ValidationStatusId; }
        }

        internal int ValidationStatusId { get; private set; }

        internal int ValidationTypeId { get; private set; }

        public int PersContractStatusId { get; private set; }

        public int Sort { get; private set; }

        public ts_DataPersContractStatus PersContractStatus
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataPersContractStatus_C>(ts_BasicData.StatusProj).FirstOrDefault(s => s.VertragsStatusNr == PersContractStatusId); }
        }

        /// <summary>The distribution list of the step; null when it has none.</summary>
        public ts_DataVerteiler MailingList
        {
            get
            {
                return m_verteilerID == null ? null : Connection.Load(ts_DataVerteiler.SelectSql + " WHERE t.VerteilerID = @p0",
                    record => new ts_DataVerteiler(Connection, record), m_verteilerID.Value).FirstOrDefault();
            }
        }
    }
}
