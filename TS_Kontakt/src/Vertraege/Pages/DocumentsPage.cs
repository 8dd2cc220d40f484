/*
 * Lists the documents (confirmations) of the current contract in a grid and lets the user create,
 * open, print and delete them. OnBeforeContractChanging builds the grid columns and styles once
 * and clears old rows. OnContractChanged relies on those columns and styles: it binds the contract
 * to the template lookup, decides whether tracking columns are visible, rebuilds both
 * document-type menus and fills the grid through LoadConfirmationsData. Each grid row carries its
 * document in UserData, which CurrentDocument reads back for the toolbar and link handlers.
 * Deleting a document, toggling the hierarchical button, or closing the document dialog with OK
 * reloads the grid from Contract.ContractConfirmations.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Contract;
using Jalbeno.Contract.DocumentBuilder;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Extensions.HierarchyLINQ;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Kontakt.Contracts.Pages;
using Jalbeno.Kontakt.Properties;
using System.Drawing;
using Jalbeno.Kontakt.Contracts;
using System.Linq;
using Jalbeno.Kontakt.Vertraege.Pages;

namespace Jalbeno.Kontakt.Vertraege.Pages
{
    internal partial class DocumentsPage : ContractDetailsPage
    {
        private readonly IContractService m_contractService;
        /// <summary>
        /// Guards Initialize, so grid columns and styles are added only once even though a contract
        /// change triggers Initialize each time.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// Computed per contract in OnContractChanged and read by SetRowData to decide whether
        /// tracking cells are filled.
        /// </summary>
        private bool m_hasAccessToContractTrackingData;
        private IMessageService m_messageService;
        /// <summary>
        /// Strikeout row style created in InitializeConfirmationsGrid and applied by SetRowData to
        /// documents whose validity status changed.
        /// </summary>
        private CellStyle m_canceledStyle;

        public DocumentsPage(IContractService contractService, IMessageService messageService)
        {
            m_contractService = contractService;
            m_messageService = messageService;
            InitializeComponent();

            btnNewDocument.Image = ImageResources.NewDocument;
            btnEditDocument.Image = ImageResources.Edit;
            btnDeleteDocument.Image = ImageResources.Delete;
            btnPrintDocument.Image = ImageResources.GenericPrint;

            // Giving the binding source a type instead of an instance supplies the property
            // schema, so the Template binding below can be created before any contract is loaded.
            bsContract.DataSource = typeof(ts_DataPersContract);

            // Binds the lookup's value to the contract's own Template, so the user's choice is
            // written back to the contract object; OnBeforeSaving commits a pending edit.
            cboTemplate.DataBindings.Add("EditValue", bsContract, "Template", true);
            EditorButtonTools.MakeNullableEditor(cboTemplate);
        }

        #region Public Methods and Properties
        public override string Caption
        {
            get { return Jalbeno.Kontakt.Contracts.Pages.DocumentsPage_SR.PageCaption; }
        }

        public override UserControl PageControl
        {
            get { return this; }
        }

        #endregion

        #region Private Methods and Properties


        /// <summary>
        /// Row 0 is the fixed header and a negative Row means no selection, so both yield null;
        /// otherwise the document stored in UserData by SetRowData is returned.
        /// </summary>
        private ts_DataPersContractConfirmation CurrentDocument
        {
            get
            {
                if (fgConfirmations.Row <= 0)
                    return null;

                return fgConfirmations.Rows[fgConfirmations.Row].UserData as ts_DataPersContractConfirmation;
            }
        }


        protected override void OnBeforeSaving()
        {
            // Pushes any uncommitted template choice from the lookup into the contract before it
            // is saved.
            bsContract.EndEdit();
        }

        protected override void OnBeforeContractChanging()
        {
            Initialize();
            ResetData();
        }

        private void ResetData()
        {
            // A count of 1 keeps only the header row and drops all document rows.
            fgConfirmations.Rows.Count = 1;
            // Emptied so that OnContractChanged leaves the new contract as the only item, which
            // the template binding then shows.
            bsContract.Clear();
        }

        protected override void OnContractChanged()
        {
            bsContract.Add(Contract);

            cboTemplate.SetData("Name", Contract.ContractType.Templates);

            // The effective template is shown as grey prompt text in an editable lookup and as the
            // null display text in a read-only one, so an unset Template still shows which
            // template applies.
            if (Contract.TemplateEffective != null)
            {
                if (IsContractEditable)
                    cboTemplate.Properties.NullValuePrompt = Contract.TemplateEffective.Name;
                else
                    cboTemplate.Properties.NullText = Contract.TemplateEffective.Name;
            }

            //Zugriffsrecht für Nachweisverfolgung
            ts_DataUserGruppe userGroup = ts_evt.Security.User.UserGroups.FirstOrDefault(
                  ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.ContractTabAccessPermissions
                  && ug.Gruppe == Contract.ModulGruppe);

            // Either the Read or the Write flag is enough; for example, a matching group whose
            // flags hold only Read gives true, while no matching group gives false and hides both
            // tracking columns.
            m_hasAccessToContractTrackingData = userGroup != null && ((ContractDataPermissions)userGroup.OptionsFlag).IsFlaggedWith(FlagType.Any, ContractDataPermissions.Write, ContractDataPermissions.Read);
            fgConfirmations.Cols[(int)ContractConfirmationColumns.TrackingStatus].Visible = m_hasAccessToContractTrackingData;
            fgConfirmations.Cols[(int)ContractConfirmationColumns.TrackingDateSince].Visible = m_hasAccessToContractTrackingData;

            cboTemplate.Enabled = IsContractEditable;
            btnNewDocument.Enabled = IsContractEditable;
            btnDeleteDocument.Enabled = IsContractEditable;
            // Both menus are rebuilt per contract because the available document types depend on
            // the contract.
            CreateAvailableDocumentFieldsMenu();
            InitializeNewDocumentMenu();
            LoadConfirmationsData();
        }

        private void LoadConfirmationsData()
        {
            fgConfirmations.Rows.Count = 1;

            // Without any permission the whole page is disabled and the grid stays empty apart
            // from the header.
            if (ts_DataPersContractConfirmation_C.GetPermission(Contract) == ts_DataPersContractConfirmation.ts_Permission.None)
            {
                Enabled = false;
                return;
            }

            Enabled = true;

            if (Contract == null)
                return;

            // Hierarchical mode sorts oldest first and nests documents under their parent
            // document; flat mode lists them newest first.
            if (chkHirachical.Checked)
            {
                var docs = (from x in Contract.ContractConfirmations
                            orderby x.CreateAt
                            select x);
                // Builds a tree from each document's id and its parent id; documents without a
                // matching parent become roots.
                var rootDocs = docs.AsHierarchy(n => (int?)n.ContractConfirmationId, n => n.ParentContractConfirmationId).ToList();
                AddNodes(rootDocs);
            }
            else
            {
                var docs = (from x in Contract.ContractConfirmations
                            orderby x.CreateAt descending
                            select x);

                foreach (ts_DataPersContractConfirmation doc in docs)
                {
                    SetRowData(doc);
                }
            }


        }

        /// <summary>
        /// Walks depth first, so each document's children are added directly below it, and the node
        /// level is set to the depth so the grid indents them in the Open column.
        /// </summary>
        private void AddNodes(IEnumerable<HierarchyNode<ts_DataPersContractConfirmation>> hierarchyNode)
        {
            foreach (HierarchyNode<ts_DataPersContractConfirmation> node in hierarchyNode)
            {
                Row row = SetRowData(node.Entity);
                row.IsNode = true;
                row.Node.Level = node.Depth;
                AddNodes(node.ChildNodes);
            }
        }

        private Row SetRowData(ts_DataPersContractConfirmation doc)
        {
            Row row = fgConfirmations.Rows.Add();

            row.UserData = doc;

            // Holds 1 only when the attachment service is available and the document has
            // attachments; the column's image map turns 1 into the paper clip and shows nothing
            // for 0.
            row[(int)ContractConfirmationColumns.Attachment] = m_contractService.IsAttachmentServiceAvailable() &&
                doc.ContractDocumentAttachments.Any() ? 1 : 0;

            row[(int)ContractConfirmationColumns.Open] = Resources.DocumentsPage_SetRowData_Open;
            row[(int)ContractConfirmationColumns.DocumentNo] = doc.DocumentNo;
            row[(int)ContractConfirmationColumns.CreateAt] = doc.CreateAt.ToShortDateString();
            row[(int)ContractConfirmationColumns.UserCreate] = doc.UserCreate.FullUserName;
            row[(int)ContractConfirmationColumns.DocumentType] = doc.DocumentType;

            // Any status other than NoChange strikes the whole row through.
            if (doc.ValidityStatus != ts_DataPersContractConfirmation.ts_ValidityStatus.NoChange)
            {
                row.Style = m_canceledStyle;
            }

            // Tracking cells stay empty without access; the status date is filled only when the
            // last tracking item has a date.
            if (m_hasAccessToContractTrackingData)
            {
                ts_DataPersContractTracking contractTrackingActual = doc.LastTrackingItem;

                if (contractTrackingActual != null)
                {
                    row[(int) ContractConfirmationColumns.TrackingStatus] = contractTrackingActual.ContractTrackingStatus.Name;
                    if (contractTrackingActual.TrackingDate != null)
                    {
                        row[(int) ContractConfirmationColumns.TrackingDateSince] =
                            contractTrackingActual.TrackingDate.Value.ToShortDateString();
                    }
                }
            }

            row[(int)ContractConfirmationColumns.Subject] = doc.Subject;

            return row;
        }

        private void Initialize()
        {
            // A second run would add the styles and all columns again.
            if (m_initialized)
                return;

            InitializeConfirmationsGrid();

            // Setting Checked here does not raise Click, so no reload or save of the setting
            // happens; the default is hierarchical.
            chkHirachical.Checked = ts_DataSetting_C.GetUserSetting<bool>("ContractConfirmation", "Hirachical", true);

            m_initialized = true;
        }

        private void InitializeNewDocumentMenu()
        {
            btnNewDocument.DropDownItems.Clear();
            IEnumerable<KeyValuePair<ts_DataPersContractConfirmation.ts_DocumentType, string>> availableDocumentTypes = ContractHelper.GetAvailableDocumentTypes(m_contract);
            foreach (KeyValuePair<ts_DataPersContractConfirmation.ts_DocumentType, string> keyValuePair in availableDocumentTypes)
            {
                ToolStripItem item = btnNewDocument.DropDownItems.Add(keyValuePair.Value);
                // The document type travels in Tag and is cast back in NewDocumentItem_Click.
                item.Tag = keyValuePair.Key;
                item.Click += NewDocumentItem_Click;
            }
        }

        private void NewDocumentItem_Click(object sender, EventArgs e)
        {
            if (Contract == null)
                return;

            ts_DataPersContractConfirmation.ts_DocumentType docType = (ts_DataPersContractConfirmation.ts_DocumentType)((ToolStripItem)sender).Tag;

            ts_DataPersContractConfirmation parentDoc = null;
            // Only when a row is selected does the dialog ask how the new document relates to
            // existing ones; cancelling it aborts creation, while with no selection the new
            // document has no parent.
            if (CurrentDocument != null)
            {
                var frm = new AddContractDocumentChangeQuestionDialog(CurrentDocument.Contract, docType);
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                parentDoc = frm.ParentDoc;

                // If the dialog names a document and a status other than NoChange, that document
                // and its direct children receive the status and are saved one by one; the first
                // failed save shows a warning and stops, leaving earlier saves in place and
                // creating no new document.
                if(frm.NoValidDoc != null && frm.ValidityStatus != ts_DataPersContractConfirmation.ts_ValidityStatus.NoChange)
                {
                    frm.NoValidDoc.ValidityStatus = frm.ValidityStatus;
                    String errMsg;
                    if (!frm.NoValidDoc.Save(out errMsg))
                    {
                        m_messageService.ShowWarning(errMsg);
                        return;
                    }

                    foreach(ts_DataPersContractConfirmation child in frm.NoValidDoc.ChieldContractConfirmations)
                    {
                        child.ValidityStatus = frm.ValidityStatus;
                        if(!child.Save(out errMsg))
                        {
                            m_messageService.ShowWarning(errMsg);
                            return;
                        }
                    }
                }
            }

            // parentDoc may be null, in which case the new document is created without a parent.
            ts_DataPersContractConfirmation doc = ContractConfirmationBL.CreateNewContractConfirmation(Contract, docType, parentDoc);
            OpenConfirimation(doc);
        }

        private void OpenConfirimation(ts_DataPersContractConfirmation confirmation)
        {
            // The grid is reloaded only when the dialog ends with OK, so cancelling keeps the
            // current rows.
            if (DialogResult.OK == new frmContractConfirmation(confirmation).ShowDialog())
                LoadConfirmationsData();
        }

        private void InitializeConfirmationsGrid()
        {
            CellStyle linkStyle = fgConfirmations.Styles.Add("link");
            linkStyle.Font = new Font(fgConfirmations.Font, FontStyle.Underline);
            linkStyle.ForeColor = Color.Blue;

            fgConfirmations.SetJalbenoStyle();

            // Derived from the Normal style so that only the strikeout differs from an ordinary
            // row.
            m_canceledStyle = fgConfirmations.Styles.Add("canceledStyle", fgConfirmations.Styles.Normal.Name);
            m_canceledStyle.Font = new Font(m_canceledStyle.Font, FontStyle.Strikeout);

            // Tree lines and indentation for hierarchical mode are drawn in the Open link column.
            fgConfirmations.Tree.Column = (int)ContractConfirmationColumns.Open;


            // SetRowData and OnContractChanged address columns through ContractConfirmationColumns
            // casts, so adding, removing or reordering the columns below has to be matched in that
            // enum.
            Column column = fgConfirmations.Cols.Add();
            column.Caption = String.Empty;
            column.Name = "#ATTACHMENT#";
            column.DataType = typeof(int);
            column.AllowEditing = false;

            column.Width = 14;
            column.ImageMap = new Dictionary<int, Image>
                                  {
                                      {1, ImageResources.PaperClip_12x12}
                                  };
            // Only the image is drawn, so the stored 0 or 1 is never shown as text.
            column.ImageAndText = false;
            column.ImageAlign = ImageAlignEnum.LeftCenter;

            // so macht Column.Visible diese Spalte auch wirklich unsichtbar
            column.Visible = m_contractService.IsAttachmentServiceAvailable();

            //Link_Open
            column = fgConfirmations.Cols.Add();
            column.Caption = String.Empty;
            column.Name = "Open";
            column.DataType = typeof(string);
            column.Style = linkStyle;
            column.AllowEditing = false;
            column.Width = 80;

            //DocumentNo
            column = fgConfirmations.Cols.Add();
            column.Caption = DocumentsPage_SR.Column_DocumentNo_Caption;
            column.Name = "DocumentNo";
            column.DataType = typeof(string);
            column.AllowEditing = false;
            column.Width = 100;

            //CreateAt
            column = fgConfirmations.Cols.Add();
            column.Caption = DocumentsPage_SR.Column_CreatedOn_Caption;
            column.Name = "CreateAt";
            column.DataType = typeof(string);
            column.AllowEditing = false;


            //UserCreate
            column = fgConfirmations.Cols.Add();
            column.Caption = DocumentsPage_SR.Column_CreatedBy_Caption;
            column.Name = "UserCreate";
            column.DataType = typeof(string);
            column.AllowEditing = false;

            //Dokumententyp
            column = fgConfirmations.Cols.Add();
            column.Caption = DocumentsPage_SR.Column_DocumentType_Caption;
            column.Name = "DocumentType";
            column.DataType = typeof(ts_DataPersContractConfirmation.ts_DocumentType);
            column.AllowEditing = false;

            //Status
            column = fgConfirmations.Cols.Add();
            column.Caption = DocumentsPage_SR.DocumentsPage_Column_Status_Caption;
            column.Name = "Status";
            column.DataType = typeof(string);
            column.AllowEditing = false;

            //StatusDatum
            column = fgConfirmations.Cols.Add();
            column.Caption = DocumentsPage_SR.Column_Since_Caption;
            column.Name = "StatusDatum";
            column.DataType = typeof(string);
            column.AllowEditing = false;

            //Bemerkung
            column = fgConfirmations.Cols.Add();
            column.Caption = DocumentsPage_SR.Column_Subject_Caption;
            column.Name = "Subject";
            column.DataType = typeof(string);
            column.AllowEditing = false;
        }

        private void btnEditConfirmation_Click(object sender, EventArgs e)
        {
            ts_DataPersContractConfirmation doc = CurrentDocument;
            if (doc == null)
                return;

            OpenConfirimation(doc);
        }

        private void btnDeleteConfirmation_Click(object sender, EventArgs e)
        {
            ts_DataPersContractConfirmation doc = CurrentDocument;
            if (doc == null)
                return;

            // Documents that already have tracking entries cannot be deleted; the user is warned
            // instead.
            if (doc.ContractTrackings.Count > 0)
            {
                m_messageService.ShowWarning(DocumentsPage_SR.CanNotDeleteDocumentMessage, DocumentsPage_SR.DeleteCaption);
                return;
            }

            if (m_messageService.AskYesNoQuestion(DocumentsPage_SR.ReallyDeleteDocumentMessage, DocumentsPage_SR.DeleteCaption)
                 == MessageServiceResult.Yes)
            {
                // The document is deleted and also removed from the contract's collection, so the
                // reload no longer lists it.
                doc.Delete();
                Contract.ContractConfirmations.Remove(doc);
                LoadConfirmationsData();
            }

        }

        private void btnPrintConfirmation_Click(object sender, EventArgs e)
        {
            ts_DataPersContractConfirmation doc = CurrentDocument;
            if (doc == null)
                return;

            // Reloads the contract's person by personnel number before printing, so the printout
            // uses that freshly read person data.
            doc.Contract.Person = new ts_DataPersonal_C(ts_evt.aktConnection, doc.Contract.PersNr).First<ts_DataPersonal>();

            m_contractService.PrintDocument(doc);
        }

        private void ShowAvailableDocumentFieldsItem_Click(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            // Tag holds the document type set in CreateAvailableDocumentFieldsMenu.
            var docType = (ts_DataPersContractConfirmation.ts_DocumentType)item.Tag;
            PrintContractDocumentsBL.PrintAvailableDocumentFields(docType);
        }

        private void CreateAvailableDocumentFieldsMenu()
        {
            tsmiShowAvailableDocumentFields.DropDownItems.Clear();
            var availableDocumentTypes = ContractHelper.GetAvailableDocumentTypes(Contract);
            foreach (KeyValuePair<ts_DataPersContractConfirmation.ts_DocumentType, string> keyValuePair in availableDocumentTypes)
            {
                var item = new ToolStripMenuItem
                {
                    Text = keyValuePair.Value,
                    Tag = keyValuePair.Key
                };

                item.Click += ShowAvailableDocumentFieldsItem_Click;
                tsmiShowAvailableDocumentFields.DropDownItems.Add(item);
            }
        }

        #endregion

        private void chkHirachical_CheckedChanged(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked when Click fires, so the reload and the
            // stored user setting both use the new state.
            LoadConfirmationsData();
            ts_DataSetting_C.SetUserSetting("ContractConfirmation", "Hirachical", chkHirachical.Checked);
        }

        private void fgConfirmations_Click(object sender, EventArgs e)
        {
            // Reacts only to clicks on the Open link column inside a data row; header clicks and
            // clicks outside any row are ignored.
            if (fgConfirmations.MouseCol != (int)ContractConfirmationColumns.Open || fgConfirmations.MouseRow <= 0)
                return;

            ts_DataPersContractConfirmation doc = CurrentDocument;
            OpenConfirimation(doc);
        }
    }
}
