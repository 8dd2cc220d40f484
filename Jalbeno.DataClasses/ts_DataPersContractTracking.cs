/*
 * Maps one PersContractTracking row onto typed properties, which read and write named columns
 * through the base record's Get and Set. It also links the row to its contract confirmation, its
 * status and the user who created it. The confirmation is loaded lazily by id and cached in
 * m_confirmation, the status comes from the shared basic-data cache, and the user is built from
 * the stored name. Save copies the cached confirmation's id and stamps new rows with creation time
 * and user before the base save. Delete also drops the entry from the loaded confirmation's
 * tracking list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses
{
    /// <summary>One row of the table PersContractTracking: a step of the tracking of a contract document: the status reached on a date (TrackingDate), or the date it is due (DeadlineDate), with a note.</summary>
    public class ts_DataPersContractTracking : ts_DataRecord
    {
        /// <summary>
        /// This column order is the order passed to Select and returned by Columns; the key column
        /// TrackingId is given separately.
        /// </summary>
        private static readonly string[] s_columns = { "ContractConfirmationId", "StatusId", "TrackingDate", "DeadlineDate", "Note", "CreateAt", "UserCreate" };
        internal static readonly string SelectSql = Select("PersContractTracking", "TrackingId", s_columns);

        internal ts_DataPersContractTracking(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersContractTracking(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersContractTracking"; } }

        protected override string KeyColumn { get { return "TrackingId"; } }

        protected override string[] Columns { get { return s_columns; } }

        internal int ContractConfirmationId
        {
            get { return Get<int>("ContractConfirmationId"); }
            set { Set("ContractConfirmationId", value); }
        }

        internal int StatusId
        {
            get { return Get<int>("StatusId"); }
            set { Set("StatusId", value); }
        }

        public DateTime? TrackingDate
        {
            get { return Get<DateTime?>("TrackingDate"); }
            set { Set("TrackingDate", value); }
        }

        public DateTime? DeadlineDate
        {
            get { return Get<DateTime?>("DeadlineDate"); }
            set { Set("DeadlineDate", value); }
        }

        public string Note
        {
            get { return Get<string>("Note"); }
            set { Set("Note", value); }
        }

        public DateTime? CreateAt
        {
            get { return Get<DateTime?>("CreateAt"); }
            set { Set("CreateAt", value); }
        }

        public string UserNameCreate
        {
            get { return Get<string>("UserCreate"); }
            set { Set("UserCreate", value); }
        }

        private ts_DataPersContractConfirmation m_confirmation;

        public ts_DataPersContractConfirmation ContractConfirmation
        {
            get
            {
                // On first read, the confirmation's own select is filtered by this row's id and
                // the result is cached. If no row matches, FirstOrDefault gives null and the query
                // runs again on the next read. Setting ContractConfirmationId directly does not
                // replace a confirmation already cached.
                return m_confirmation ?? (m_confirmation = Connection.Load(ts_DataPersContractConfirmation.SelectSql + " WHERE t.ContractConfirmationId = @p0",
                    r => new ts_DataPersContractConfirmation(Connection, r), ContractConfirmationId).FirstOrDefault());
            }
            set
            {
                m_confirmation = value;
                // Assigning null clears the link and stores id 0.
                ContractConfirmationId = value == null ? 0 : value.ContractConfirmationId;
            }
        }

        /// <summary>The status the step records (from the cached statuses).</summary>
        public ts_DataPersContractDateStatus ContractTrackingStatus
        {
            // Returns null when no cached status has this StatusId.
            get { return ts_evt.BasicCache.GetData_C<ts_DataPersContractDateStatus_C>(ts_BasicData.ContractDateStatus).FirstOrDefault(s => s.StatusId == StatusId); }
            set { StatusId = value == null ? 0 : value.StatusId; }
        }

        /// <summary>The user who made the entry.</summary>
        public ts_DataUser UserCreate
        {
            // Builds a new ts_DataUser on each read; gives null when no name is stored.
            get { return string.IsNullOrEmpty(UserNameCreate) ? null : new ts_DataUser(UserNameCreate); }
        }

        /// <summary>A new entry records when and by whom it was made; it belongs to the document it was made for.</summary>
        public override bool Save(out string message)
        {
            // The id is taken again from the cached confirmation, so an id it received after being
            // assigned (for example when it was saved first) is the one written.
            if (m_confirmation != null)
                ContractConfirmationId = m_confirmation.ContractConfirmationId;
            // Creation time and user are set only on the first save; later saves keep them.
            if (IsNew)
            {
                CreateAt = DateTime.Now;
                UserNameCreate = Connection.UserName;
            }
            return base.Save(out message);
        }

        public override bool Delete()
        {
            bool deleted = base.Delete();
            // The entry is marked deleted whatever the base delete returned, and that result is
            // still passed back.
            IsDeleted = true;
            if (m_confirmation != null)
                m_confirmation.ContractTrackings.Remove(this);
            return deleted;
        }
    }
}
