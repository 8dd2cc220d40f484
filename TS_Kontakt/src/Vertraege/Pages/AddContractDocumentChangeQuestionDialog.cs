/*
 * Builds a fixed-size modal dialog in code and exposes the user's choice through getters and one
 * setter. The constructor fills the base-document list from the contract's documents that are
 * still NoChange or Valid, and fills the status list from all ts_ValidityStatus values. Callers
 * then read ParentDoc, NoValidDoc and ValidityStatus, which all derive their result from the
 * current selection of the two combo boxes.
 */
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Contracts.Pages;

namespace Jalbeno.Kontakt.Vertraege.Pages
{
    /// <summary>
    /// Asks, before a new document of a contract is created, which existing document of the contract
    /// it is based on (ParentDoc) and what becomes of that document: it may stay as it is
    /// (NoChange), or be marked replaced or invalid (NoValidDoc with ValidityStatus).
    /// </summary>
    internal class AddContractDocumentChangeQuestionDialog : Form
    {
        /// <summary>
        /// Holds a leading text entry for no base document, followed by one ListItem per eligible
        /// document; ParentDoc tells them apart by their type.
        /// </summary>
        private readonly ComboBox m_cboParentDoc;
        /// <summary>
        /// Bound to key/value pairs of ts_ValidityStatus: the list shows Value, and SelectedValue
        /// yields Key, which the ValidityStatus getter casts back to the enum.
        /// </summary>
        private readonly ComboBox m_cboValidityStatus;

        public AddContractDocumentChangeQuestionDialog(ts_DataPersContract contract, ts_DataPersContractConfirmation.ts_DocumentType docType)
        {
            // EnumToList on the single docType yields its pairs, and First().Value is taken as the
            // display text appended to the caption.
            Text = DocumentsPage_SR.ChangeQuestion_Caption + ": " + ts_Tools.EnumToList(docType).First().Value;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(400, 150);

            m_cboParentDoc = new ComboBox { Name = "cboParentDoc", DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 30, Width = 376 };
            m_cboParentDoc.Items.Add(DocumentsPage_SR.ChangeQuestion_NoParentDoc);
            // Only documents whose status is still NoChange or Valid are offered as a base;
            // documents already marked otherwise are left out.
            foreach (var doc in contract.ContractConfirmations.Where(d => d.ValidityStatus == ts_DataPersContractConfirmation.ts_ValidityStatus.NoChange
                                                                          || d.ValidityStatus == ts_DataPersContractConfirmation.ts_ValidityStatus.Valid))
                m_cboParentDoc.Items.Add(new ListItem(doc));
            // Preselects the last entry. With three eligible documents, Count is 4 and index 3
            // picks the last document added; with none, index 0 picks the no-base text, so
            // ParentDoc is null.
            m_cboParentDoc.SelectedIndex = m_cboParentDoc.Items.Count - 1;

            m_cboValidityStatus = new ComboBox { Name = "cboValidityStatus", DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 80, Width = 376, DisplayMember = "Value", ValueMember = "Key" };
            // ToList materialises the pairs, because DataSource accepts a list and not a lazy
            // sequence.
            m_cboValidityStatus.DataSource = ts_Tools.EnumToList<ts_DataPersContractConfirmation.ts_ValidityStatus>().ToList();

            var btnOk = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Left = 232, Top = 115, Width = 75 };
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 313, Top = 115, Width = 75 };
            // With these set, Enter and Escape close the dialog with OK or Cancel through the
            // buttons' DialogResult.
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = DocumentsPage_SR.ChangeQuestion_ParentDoc, Left = 12, Top = 10, AutoSize = true }, m_cboParentDoc,
                                  new Label { Text = DocumentsPage_SR.ChangeQuestion_ValidityStatus, Left = 12, Top = 60, AutoSize = true }, m_cboValidityStatus,
                                  btnOk, btnCancel
                              });
        }

        /// <summary>The document the new one is based on; null for none.</summary>
        public ts_DataPersContractConfirmation ParentDoc
        {
            get
            {
                // The first entry is a plain string, so the as-cast yields null both for it and
                // for no selection.
                var item = m_cboParentDoc.SelectedItem as ListItem;
                return item == null ? null : item.Document;
            }
        }

        /// <summary>The document that gets ValidityStatus: the base document, null for none.</summary>
        public ts_DataPersContractConfirmation NoValidDoc
        {
            // Returns the same document as ParentDoc, so the document that gets ValidityStatus is
            // always the base document.
            get { return ParentDoc; }
        }

        /// <summary>What becomes of the base document (NoChange keeps it as it is).</summary>
        public ts_DataPersContractConfirmation.ts_ValidityStatus ValidityStatus
        {
            get
            {
                // Falls back to NoChange when nothing is selected, so a missing choice reads the
                // same as keeping the document.
                return m_cboValidityStatus.SelectedValue == null
                           ? ts_DataPersContractConfirmation.ts_ValidityStatus.NoChange
                           : (ts_DataPersContractConfirmation.ts_ValidityStatus)m_cboValidityStatus.SelectedValue;
            }
            // Selects the list entry whose Key equals value.
            set { m_cboValidityStatus.SelectedValue = value; }
        }

        private class ListItem
        {
            public ListItem(ts_DataPersContractConfirmation document)
            {
                Document = document;
            }

            public ts_DataPersContractConfirmation Document { get; private set; }

            /// <summary>
            /// The parent combo has no DisplayMember, so this text is what its list shows: document
            /// number, document-type text and subject, separated by spaces.
            /// </summary>
            public override string ToString()
            {
                return Document.DocumentNo + " " + ts_Tools.EnumToList(Document.DocumentType).First().Value + " " + Document.Subject;
            }
        }
    }
}
