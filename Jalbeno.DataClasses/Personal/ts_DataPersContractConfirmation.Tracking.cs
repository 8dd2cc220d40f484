using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractConfirmation
    {
        private int? m_parentId;
        private string m_userCreate;
        private List<ts_DataPersContractTracking> m_trackings;
        private List<ts_DataPersContractConfirmation> m_children;

        /// <summary>Whether a document still holds after later ones (those based on it may replace it).</summary>
        public enum ts_ValidityStatus
        {
            [System.ComponentModel.Description("No change")]
            NoChange = 0,
            Valid = 1,
            Invalid = 2,
            Replaced = 3
        }

        /// <summary>The rights on contract documents, as the document pages compare them.</summary>
        public static class ts_Permission
        {
            public const SQLRight None = SQLRight.None;
            public const SQLRight Read = SQLRight.Read;
            public const SQLRight Write = SQLRight.Write;
        }

        public string Subject { get; set; }

        public string Summary { get; set; }

        /// <summary>The number of the document (a document based on another gets that one's number and a count).</summary>
        public string DocumentNo { get; set; }

        public ts_ValidityStatus ValidityStatus { get; set; }

        /// <summary>When the document was made.</summary>
        public DateTime CreateAt { get; private set; }

        /// <summary>The user who made the document.</summary>
        public ts_DataUser UserCreate
        {
            get { return string.IsNullOrEmpty(m_userCreate) ? null : new ts_DataUser(m_userCreate); }
        }

        /// <summary>The key of the document this one is based on; null for none.</summary>
        public int? ParentContractConfirmationId
        {
            get { return m_parentId; }
        }

        /// <summary>The document this one is based on; null for none.</summary>
        public ts_DataPersContractConfirmation ParentContractConfirmation
        {
            get
            {
                return m_parentId == null ? null : Connection.Load(SelectSql + " WHERE t.ContractConfirmationId = @p0", r => new ts_DataPersContractConfirmation(Connection, r), m_parentId.Value).FirstOrDefault();
            }
            set { m_parentId = value == null ? (int?)null : value.ContractConfirmationId; }
        }

        /// <summary>The documents based on this one.</summary>
        public List<ts_DataPersContractConfirmation> ChieldContractConfirmations
        {
            get
            {
                return m_children ?? (m_children = IsNew ? new List<ts_DataPersContractConfirmation>()
                    : Connection.Load(SelectSql + " WHERE t.ParentId = @p0 ORDER BY t.ContractConfirmationId", r => new ts_DataPersContractConfirmation(Connection, r), ContractConfirmationId));
            }
        }

        /// <summary>The tracking entries of the document.</summary>
        public List<ts_DataPersContractTracking> ContractTrackings
        {
            get
            {
                if (m_trackings == null)
                {
                    m_trackings = IsNew ? new List<ts_DataPersContractTracking>() : new ts_DataPersContractTracking_C(Connection, ContractConfirmationId);
                    m_trackings.ForEach(t => t.ContractConfirmation = this);
                }
                return m_trackings;
            }
            internal set { m_trackings = value; }
        }

        /// <summary>The latest entry with a date (by tracking date, then by the order of the steps); null without one.</summary>
        public ts_DataPersContractTracking LastTrackingItem
        {
            get
            {
                return ContractTrackings.Where(t => t.TrackingDate != null)
                                        .OrderBy(t => t.TrackingDate).ThenBy(t => t.ContractTrackingStatus == null ? 0 : t.ContractTrackingStatus.Sort).LastOrDefault();
            }
        }

        /// <summary>
        /// Records that the document reached the status today: the dates the document names get the status,
        /// and its tracking entry for the status (made when there is none) the date; all are saved.
        /// </summary>
        public void SetStatus(ts_DataPersContractDateStatus status, ts_DocumentType documentType)
        {
            foreach (ts_DataPersContractDateConfirmation dateConfirmation in ContractDateConfirmations)
            {
                ts_DataPersContractDate date = dateConfirmation.ContractDate;
                if (date == null)
                    continue;
                date.Status = status;
                date.Save();
            }
            ts_DataPersContractTracking tracking = ContractTrackings.FirstOrDefault(t => Equals(t.ContractTrackingStatus, status));
            if (tracking == null)
            {
                tracking = new ts_DataPersContractTracking_C(Connection).GetNew();
                tracking.ContractTrackingStatus = status;
                tracking.ContractConfirmation = this;
                ContractTrackings.Add(tracking);
            }
            tracking.TrackingDate = DateTime.Today;
            tracking.Save();
        }

        /// <summary>A new document records when and by whom it was made.</summary>
        private void StampCreation()
        {
            if (IsNew && string.IsNullOrEmpty(m_userCreate))
            {
                CreateAt = DateTime.Now;
                m_userCreate = Connection.UserName;
            }
        }
    }
}
