/*
 * Represents one contract date row, loaded by column position and saved through the editable base
 * with Columns and GetValues in the same order. The fee, role, cast, stage, activity and
 * replacement dates are stored as ids. Only the fee object is cached once loaded; the others are
 * fetched again on each read, by query or from the basic-data cache. A postponement links two
 * rows: the cancelled date stores ReplacementContractDateId, and ReplacedContractDate finds the
 * replaced date by searching for that id.
 */
using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table PersContractDate: a date of a contract's fee: a cast of the person in an
    /// activity (a cast date), an activity a template added, or a date without activity (a maturity or a
    /// note). A postponed date is cancelled and points to the date replacing it.
    /// </summary>
    public partial class ts_DataPersContractDate : ts_DataEditable
    {
        /// <summary>
        /// The column order fixes the Field indexes 0 to 20 in the record constructor. Indexes 21
        /// and 22 (LastModified, UserModified) are not read there.
        /// </summary>
        internal const string SelectSql = "SELECT t.ContractDateId, t.ContractRolleId, t.RolleId, t.CastId, t.StageId, t.StartDate, t.EndDate, t.IsCover, t.IsRehearsal, " +
                                          "t.ActivityId, t.ActivityTypeId, t.IsCanceled, t.ReplacementContractDateId, t.IsMaturityDate, t.MaturityCostType, " +
                                          "t.MaturityDescription, t.IsCostingDate, t.LookupId, t.Note, t.StatusId, t.MaturityAmount, t.LastModified, t.UserModified FROM PersContractDate t";

        /// <summary>
        /// The fee number as read. Once m_contractRole is set or loaded, that object's
        /// ContractRolleId is saved instead.
        /// </summary>
        private int m_contractRolleId;
        private ts_DataPersContractRolle m_contractRole;
        /// <summary>
        /// Null in these ids means no role, cast, stage or activity type, and the matching getters
        /// then return null without a query.
        /// </summary>
        private int? m_rolleId;
        private int? m_castId;
        private int? m_stageId;
        private int? m_activityTypeId;

        internal ts_DataPersContractDate(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersContractDate(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContractDateId = Field<int>(record, 0);
            m_contractRolleId = Field<int>(record, 1);
            m_rolleId = Field<int?>(record, 2);
            m_castId = Field<int?>(record, 3);
            m_stageId = Field<int?>(record, 4);
            Start = Field<DateTime?>(record, 5);
            End = Field<DateTime?>(record, 6);
            IsCover = Field<bool>(record, 7);
            IsRehearsal = Field<bool>(record, 8);
            ActivityId = Field<int?>(record, 9);
            m_activityTypeId = Field<int?>(record, 10);
            IsCanceled = Field<bool>(record, 11);
            ReplacementContractDateId = Field<int?>(record, 12);
            IsMaturityDate = Field<bool>(record, 13);
            MaturityCostType = Field<MaturityCostType?>(record, 14);
            MaturityDescription = Field<string>(record, 15);
            IsCostingDate = Field<bool>(record, 16);
            LookupId = Field<string>(record, 17);
            Note = Field<string>(record, 18);
            m_statusId = Field<int?>(record, 19);
            MaturityAmount = Field<double>(record, 20);
            // MarkSaved is called after all fields are filled, so the values just read count as
            // the stored state.
            MarkSaved();
        }

        protected override string Table { get { return "PersContractDate"; } }

        protected override string KeyColumn { get { return "ContractDateId"; } }

        /// <summary>
        /// This order must match GetValues index by index, with the key column left out. For
        /// example, index 0 is the fee and index 19 is MaturityAmount.
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                return new[]
                {
                    "ContractRolleId", "RolleId", "CastId", "StageId", "StartDate", "EndDate", "IsCover", "IsRehearsal", "ActivityId", "ActivityTypeId", "IsCanceled",
                    "ReplacementContractDateId", "IsMaturityDate", "MaturityCostType", "MaturityDescription", "IsCostingDate", "LookupId", "Note", "StatusId", "MaturityAmount"
                };
            }
        }

        protected override object[] GetValues()
        {
            return new object[]
            {
                m_contractRole == null ? m_contractRolleId : m_contractRole.ContractRolleId, m_rolleId, m_castId, m_stageId, Start, End, IsCover, IsRehearsal, ActivityId,
                m_activityTypeId, IsCanceled, ReplacementContractDateId, IsMaturityDate, MaturityCostType, MaturityDescription, IsCostingDate, LookupId, Note, m_statusId, MaturityAmount
            };
        }

        protected override int Key
        {
            get { return ContractDateId; }
            set { ContractDateId = value; }
        }

        public int ContractDateId { get; private set; }

        /// <summary>The fee the date belongs to.</summary>
        public ts_DataPersContractRolle ContractRole
        {
            // The fee is loaded once and kept. If no fee has the number, it stays null and the
            // query runs again on the next read.
            get { return m_contractRole ?? (m_contractRole = new ts_DataPersContractRolle_C(Connection, m_contractRolleId).FirstOrDefault()); }
            set
            {
                m_contractRole = value;
                // Both fields are kept in step, and a null fee stores 0.
                m_contractRolleId = value == null ? 0 : value.ContractRolleId;
            }
        }

        /// <summary>The role the person plays on the date; null for a period fee's date.</summary>
        public ts_DataBesetzungStd Role
        {
            get
            {
                // Each read runs a query and returns a new object. Role, Cast, Stage and Activity
                // all behave this way.
                return m_rolleId == null ? null : Connection.Load(ts_DataBesetzungStd.SelectSql + " WHERE t.Rolleid = @p0",
                    record => new ts_DataBesetzungStd(Connection, record), m_rolleId.Value).FirstOrDefault();
            }
            // Only the id is stored, so the next read of Role queries it again.
            set { m_rolleId = value == null ? (int?)null : value.Rolleid; }
        }

        /// <summary>The cast entry of the date; null unless it is a cast date.</summary>
        public ts_DataBesetzungData Cast
        {
            get
            {
                return m_castId == null ? null : Connection.Load(ts_DataBesetzungData.SelectSql + " WHERE t.CastId = @p0",
                    record => new ts_DataBesetzungData(Connection, record), m_castId.Value).FirstOrDefault();
            }
            set { m_castId = value == null ? (int?)null : value.CastId; }
        }

        public ts_DataBuehne Stage
        {
            get
            {
                return m_stageId == null ? null : Connection.Load(ts_DataBuehne.SelectSql + " WHERE t.Nr = @p0",
                    record => new ts_DataBuehne(Connection, record), m_stageId.Value).FirstOrDefault();
            }
            set { m_stageId = value == null ? (int?)null : value.Nr; }
        }

        public DateTime? Start { get; set; }

        public DateTime? End { get; set; }

        public bool IsCover { get; set; }

        public bool IsRehearsal { get; set; }

        /// <summary>
        /// The setter is private, so ActivityId is changed through Activity, which stores the
        /// activity's AuffNr.
        /// </summary>
        public int? ActivityId { get; private set; }

        /// <summary>The activity of the date; null for a date without activity.</summary>
        public ts_DataAuff Activity
        {
            get
            {
                return ActivityId == null ? null : Connection.Load(ts_DataAuff.SelectSql + " WHERE t.AuffNr = @p0",
                    record => new ts_DataAuff(Connection, record), ActivityId.Value).FirstOrDefault();
            }
            set { ActivityId = value == null ? (int?)null : value.AuffNr; }
        }

        public ts_DataAuffTyp ActivityType
        {
            // The activity type comes from the basic-data cache for ts_BasicData.AuffTyp, so it
            // needs no query.
            get { return m_activityTypeId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.AuffTyp).FirstOrDefault(t => t.AuffTNr == m_activityTypeId); }
            set { m_activityTypeId = value == null ? (int?)null : value.AuffTNr; }
        }

        public bool IsCanceled { get; set; }

        /// <summary>The date that replaces this postponed one; null when it has none.</summary>
        public int? ReplacementContractDateId { get; set; }

        public ts_DataPersContractDate ReplacementContractDate
        {
            get
            {
                // Each read runs a query and returns a new object for the replacing date.
                return ReplacementContractDateId == null ? null : Connection.Load(SelectSql + " WHERE t.ContractDateId = @p0",
                    record => new ts_DataPersContractDate(Connection, record), ReplacementContractDateId.Value).FirstOrDefault();
            }
        }

        /// <summary>The postponed date this one replaces; null when it replaces none.</summary>
        public ts_DataPersContractDate ReplacedContractDate
        {
            get
            {
                // A new date has no key that another date could point to, so it gets null without
                // a query. Otherwise the first date whose ReplacementContractDateId equals this
                // key is returned.
                return IsNew ? null : Connection.Load(SelectSql + " WHERE t.ReplacementContractDateId = @p0",
                    record => new ts_DataPersContractDate(Connection, record), ContractDateId).FirstOrDefault();
            }
        }

        public bool HasReplacement
        {
            // This only checks the stored id and runs no query.
            get { return ReplacementContractDateId != null; }
        }

        public bool IsReplacement
        {
            // This runs the ReplacedContractDate query on every call.
            get { return ReplacedContractDate != null; }
        }

        /// <summary>A date of a cast of the person in an activity.</summary>
        public bool IsCastDate
        {
            // Only the cast id decides this.
            get { return m_castId != null; }
        }

        /// <summary>A date without activity or cast.</summary>
        public bool IsSimpleDate
        {
            // A date counts as simple only when both ids are null. A template activity date has an
            // ActivityId but no cast, so it is neither a cast date nor a simple date.
            get { return m_castId == null && ActivityId == null; }
        }

        /// <summary>A date on which a payment is due.</summary>
        public bool IsMaturityDate { get; set; }

        /// <summary>
        /// Null means no cost type, as read from a nullable column.
        /// </summary>
        public MaturityCostType? MaturityCostType { get; set; }

        public string MaturityDescription { get; set; }

        public bool IsCostingDate { get; set; }

        /// <summary>The key of the template entry that added the date.</summary>
        public string LookupId { get; set; }

        public string Note { get; set; }
    }
}
