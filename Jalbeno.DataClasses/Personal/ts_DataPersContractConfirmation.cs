/*
 * Represents one contract document and saves it together with the contract dates it names. The
 * document row goes through the editable base, using Columns, GetValues and SetValues by index.
 * Contract, dates and attachments are loaded lazily and cached in fields. Save writes the document
 * first and then each changed date, setting the date's Confirmation to this document. Delete
 * removes the date links and attachment rows before the document row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// One row of the table PersContractConfirmation: a document of a contract (the contract itself, a
    /// request, a confirmation of dates, ...) to an addressee, with the contract dates it names and the
    /// files attached to it.
    /// </summary>
    public partial class ts_DataPersContractConfirmation : ts_DataEditable, INotifyPropertyChanged
    {
        /// <summary>
        /// The column order here fixes the Field indexes in the record constructor. Index 0 is the
        /// key, and 12 and 13 (LastModified, UserModified) are not read there.
        /// </summary>
        internal const string SelectSql = "SELECT t.ContractConfirmationId, t.ContractID, t.DocumentType, t.DocumentDate, t.AddresseeId, t.Subject, t.Summary, t.DocumentNo, t.ParentId, t.ValidityStatus, t.CreateAt, t.UserCreate, t.LastModified, t.UserModified FROM PersContractConfirmation t";

        /// <summary>
        /// The contract number as read. Once m_contract is set or loaded, that object's VertragsNr
        /// is used instead in GetValues and ContractIdValue.
        /// </summary>
        private int m_contractId;
        private int? m_addresseeId;
        private ts_DataPersContract m_contract;
        /// <summary>
        /// Null means not loaded yet. ContractDateConfirmations fills it on the first read, and
        /// Save only touches the dates when it was filled.
        /// </summary>
        private List<ts_DataPersContractDateConfirmation> m_dateConfirmations;
        private List<ts_DataContractDocumentAttachment> m_attachments;

        internal ts_DataPersContractConfirmation(TsDBA connection) : base(connection)
        {
            // A new document starts dated today, and every other value keeps its type default.
            DocumentDate = DateTime.Today;
        }

        internal ts_DataPersContractConfirmation(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ContractConfirmationId = Field<int>(record, 0);
            m_contractId = Field<int>(record, 1);
            DocumentType = Field<ts_DocumentType>(record, 2);
            DocumentDate = Field<DateTime>(record, 3);
            m_addresseeId = Field<int?>(record, 4);
            Subject = Field<string>(record, 5);
            Summary = Field<string>(record, 6);
            DocumentNo = Field<string>(record, 7);
            m_parentId = Field<int?>(record, 8);
            ValidityStatus = Field<ts_ValidityStatus>(record, 9);
            CreateAt = Field<DateTime>(record, 10);
            m_userCreate = Field<string>(record, 11);
            // MarkSaved is called after all fields are filled, so the values just read count as
            // the stored state.
            MarkSaved();
        }

        protected override string Table { get { return "PersContractConfirmation"; } }

        protected override string KeyColumn { get { return "ContractConfirmationId"; } }

        /// <summary>
        /// This order must match GetValues and SetValues index by index. For example, index 3 is
        /// AddresseeId in all three.
        /// </summary>
        protected override string[] Columns { get { return new[] { "ContractID", "DocumentType", "DocumentDate", "AddresseeId", "Subject", "Summary", "DocumentNo", "ParentId", "ValidityStatus", "CreateAt", "UserCreate" }; } }

        protected override object[] GetValues()
        {
            // The contract number is taken from the contract object at save time. A contract
            // number set after the contract was assigned is therefore written, not the number
            // copied by the setter.
            return new object[] { m_contract == null ? m_contractId : m_contract.VertragsNr, DocumentType, DocumentDate, m_addresseeId, Subject, Summary, DocumentNo, m_parentId, ValidityStatus, CreateAt, m_userCreate };
        }

        /// <summary>Takes back the values of the <see cref="Columns"/>, in their order (RejectChanges).</summary>
        protected override void SetValues(object[] values)
        {
            // Values arrive in Columns order, and each cast expects the type GetValues produced at
            // that index.
            m_contractId = (int)values[0];
            DocumentType = (ts_DocumentType)values[1];
            DocumentDate = (DateTime)values[2];
            m_addresseeId = (int?)values[3];
            Subject = (string)values[4];
            Summary = (string)values[5];
            DocumentNo = (string)values[6];
            m_parentId = (int?)values[7];
            ValidityStatus = (ts_ValidityStatus)values[8];
            CreateAt = (DateTime)values[9];
            m_userCreate = (string)values[10];
        }

        protected override int Key
        {
            get { return ContractConfirmationId; }
            set { ContractConfirmationId = value; }
        }

        public int ContractConfirmationId { get; private set; }

        /// <summary>The number of the contract the document belongs to.</summary>
        internal int ContractIdValue
        {
            // The tracking collection uses this to match each loaded document to the contract
            // object from its filter.
            get { return m_contract == null ? m_contractId : m_contract.VertragsNr; }
        }

        public ts_DataPersContract Contract
        {
            // The contract is loaded once and kept. If no contract has the number, the field stays
            // null and the query runs again on the next read.
            get { return m_contract ?? (m_contract = new ts_DataPersContract_C(Connection, m_contractId).FirstOrDefault()); }
            set
            {
                m_contract = value;
                // Both fields are kept in step, and a null contract stores 0.
                m_contractId = value == null ? 0 : value.VertragsNr;
            }
        }

        /// <summary>Raised when the addressee changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Only the Addressee setter raises this event, so other property changes are not
            // reported.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public ts_DocumentType DocumentType { get; set; }

        public DateTime DocumentDate { get; set; }

        /// <summary>The address the document goes to; null when none is chosen.</summary>
        public ts_DataAddress Addressee
        {
            get
            {
                // Each read queries the address table and returns a new object, and no query runs
                // when no id is stored.
                return m_addresseeId == null ? null : Connection.Load(ts_DataAddress.SelectSql + " WHERE t.AddressID = @p0",
                    record => new ts_DataAddress(Connection, record), m_addresseeId.Value).FirstOrDefault();
            }
            set
            {
                m_addresseeId = value == null ? (int?)null : value.AddressID;
                // The event is raised on every set, even when the same address is assigned again.
                OnPropertyChanged("Addressee");
            }
        }

        /// <summary>The contract dates the document names.</summary>
        public IList<ts_DataPersContractDateConfirmation> ContractDateConfirmations
        {
            get
            {
                // A new document has no key yet, so it gets an empty list without a query.
                // Otherwise the list is loaded once, ordered by Id, and kept, so dates added to it
                // are saved by Save.
                return m_dateConfirmations ?? (m_dateConfirmations = IsNew ? new List<ts_DataPersContractDateConfirmation>()
                    : Connection.Load(ts_DataPersContractDateConfirmation.SelectSql + " WHERE t.ContractConfirmationId = @p0 ORDER BY t.Id",
                        record => new ts_DataPersContractDateConfirmation(Connection, record), ContractConfirmationId));
            }
        }

        /// <summary>The files attached to the document.</summary>
        public IList<ts_DataContractDocumentAttachment> ContractDocumentAttachments
        {
            get
            {
                // Like the dates, attachments are loaded once per instance, and a new document
                // starts with an empty list.
                return m_attachments ?? (m_attachments = IsNew ? new List<ts_DataContractDocumentAttachment>()
                    : new ts_DataContractDocumentAttachment_C(Connection, this));
            }
        }

        /// <summary>Saves the document, then the dates it names.</summary>
        public override bool Save(out string message)
        {
            // StampCreation runs before base.Save, so whatever it sets is part of the row that
            // gets written.
            StampCreation();
            if (!base.Save(out message))
                return false;
            // Dates are only saved when the list was loaded. If one date fails, Save returns false
            // with that date's message, and the document and the earlier dates are already stored.
            if (m_dateConfirmations != null)
            {
                foreach (ts_DataPersContractDateConfirmation dateConfirmation in m_dateConfirmations)
                {
                    // This is set after the document is saved, so a new document's key is in place
                    // before each date is written.
                    dateConfirmation.Confirmation = this;
                    // Dates that are not dirty are skipped, so unchanged entries cause no database
                    // writes.
                    if (dateConfirmation.IsDirty && !dateConfirmation.Save(out message))
                        return false;
                }
            }
            return true;
        }

        /// <summary>Deletes the document with the dates it names and its attachment entries.</summary>
        public override bool Delete()
        {
            // A document that was never stored has no rows to remove, so Delete reports false.
            if (IsNew)
                return false;
            // The rows that refer to this document are removed before the document row itself.
            Connection.ExecuteNonQuery("DELETE FROM PersContractDateConfirmation WHERE ContractConfirmationId = @p0", ContractConfirmationId);
            Connection.ExecuteNonQuery("DELETE FROM ContractDocumentAttachment WHERE ContractConfirmationId = @p0", ContractConfirmationId);
            return base.Delete();
        }

        /// <summary>The kinds of contract documents.</summary>
        public enum ts_DocumentType
        {
            Contract = 0,
            Request = 1,
            [System.ComponentModel.Description("Forms of contract")]
            FormsOfContract = 2,
            Cancellation = 3,
            Confirmation = 4,
            [System.ComponentModel.Description("Confirmation ex works")]
            ConfirmationExWork = 5,
            Reminder = 6,
            [System.ComponentModel.Description("Confirmation of proposed dates")]
            ProposedDatesContractConfirmation = 7,
            Addition = 8
        }
    }
}
