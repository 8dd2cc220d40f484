using System;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractDate
    {
        private int? m_statusId;

        /// <summary>How a date stands to the activity or cast it was made from.</summary>
        public enum DataStatus
        {
            /// <summary>The date matches its activity or cast (or has none).</summary>
            Okay = 0,
            /// <summary>The activity or cast moved to another day or time.</summary>
            Changed = 1,
            /// <summary>The activity or cast was canceled.</summary>
            Canceled = 2,
            /// <summary>The activity or cast no longer exists.</summary>
            Missing = 3
        }

        /// <summary>The number of the fee of the date.</summary>
        internal int ContractRolleIdValue
        {
            get { return m_contractRole == null ? m_contractRolleId : m_contractRole.ContractRolleId; }
        }

        /// <summary>The cast the date was made from; null for none.</summary>
        public int? CastId
        {
            get { return m_castId; }
        }

        /// <summary>The role of the date; null for none.</summary>
        public int? RoleId
        {
            get { return m_rolleId; }
        }

        /// <summary>A date of an activity (without a cast).</summary>
        public bool IsActivityDate
        {
            get { return ActivityId != null && m_castId == null; }
        }

        /// <summary>The amount due on a maturity date.</summary>
        public double MaturityAmount { get; set; }

        /// <summary>The status of the date (from the cached statuses).</summary>
        public ts_DataPersContractDateStatus Status
        {
            get { return m_statusId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataPersContractDateStatus_C>(ts_BasicData.ContractDateStatus).FirstOrDefault(s => s.StatusId == m_statusId.Value); }
            set { m_statusId = value == null ? (int?)null : value.StatusId; }
        }

        /// <summary>Whether a document confirming the date was made.</summary>
        public bool IsConfirmed
        {
            get
            {
                return Status != null && Status.StatusTyp == ts_DataPersContractDateStatus.CDStatusTyp.Confirm
                    || (!IsNew && Convert.ToInt32(Connection.ExecuteScalar("SELECT COUNT(*) FROM PersContractDateConfirmation t WHERE t.ContractDateId = @p0", ContractDateId)) > 0);
            }
        }

        /// <summary>
        /// How the date stands to its cast or activity; toDo tells what is to be done (empty when nothing).
        /// With considerStartTime the times must match too, else only the days.
        /// </summary>
        public DataStatus GetDataStatusToDo(out string toDo, bool considerStartTime)
        {
            toDo = string.Empty;
            DateTime? sourceStart;
            bool canceled;
            if (IsCastDate)
            {
                ts_DataBesetzungData cast = Cast;
                if (cast == null)
                    return Report(DataStatus.Missing, out toDo);
                sourceStart = cast.Start;
                canceled = cast.IsCanceled || (cast.Auff != null && cast.Auff.Status == ts_AuffStatus.Abgesagt);
            }
            else if (ActivityId != null)
            {
                ts_DataAuff activity = Activity;
                if (activity == null)
                    return Report(DataStatus.Missing, out toDo);
                sourceStart = activity.Start;
                canceled = activity.Status == ts_AuffStatus.Abgesagt;
            }
            else
            {
                return DataStatus.Okay;
            }
            if (canceled && !IsCanceled)
                return Report(DataStatus.Canceled, out toDo);
            if (Start != null && sourceStart != null && (considerStartTime ? Start.Value != sourceStart.Value : Start.Value.Date != sourceStart.Value.Date))
                return Report(DataStatus.Changed, out toDo);
            return DataStatus.Okay;
        }

        private static DataStatus Report(DataStatus status, out string toDo)
        {
            toDo = status.ToString();
            return status;
        }
    }
}
