/*
 * Runs a dialog for editing one contract confirmation: subject, summary, document number, parent
 * confirmation, validity, addressee, attached contract dates, status tracking and file
 * attachments. The constructor uses module, contract type, license and the user's group
 * permissions to choose which of the three grid panels (dates, tracking, attachments) get height,
 * fills the tracking and attachment grids, and then enables controls by the group's write right.
 * The Load handler binds the header boxes to the confirmation through bsContractConfirmation and
 * sets up the dates grid. Tracking rows and attachments are saved as soon as they are edited,
 * through the entity's Save and the contract service, while the header fields are saved by OK and
 * rolled back by RejectChanges on Cancel. The tracking grid holds its own state: each row's
 * UserData is the status, and the cell user data in column 0 is that status's tracking entry, or
 * null if there is none yet.
 */
using System;
using System.IO;
using System.Linq;
using Jalbeno.AttachmentClient;
using Jalbeno.Contract;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;
using Jalbeno.Kontakt.Contracts;
using Jalbeno.Core.License;
using C1.Win.C1FlexGrid;


namespace Jalbeno.Kontakt.Vertraege
{
	public partial class frmContractConfirmation : System.Windows.Forms.Form
	{
		/// <summary>
		/// Column indexes of fgTracking, in the order LoadTracking adds the columns. Column 0 both
		/// shows the status name and carries the row's tracking entry as cell user data, which
		/// AfterEdit, StartEdit and Delete read back.
		/// </summary>
		private const int COL_StatusNameAndUserData = 0;
		private const int COL_DeadLineDate = 1;
		private const int COL_TrackingDate = 2;
		private const int COL_UserName = 3;
		private const int COL_Note = 4;

		/// <summary>
		/// Names given to the fgDates columns in InitializeDatesGrid; fgDates_GetUnboundValue
		/// switches on them to choose what each cell shows.
		/// </summary>
		private const string ColumnNameDate = "#DATE#";
		private const string ColumnNamePlay = "#PLAY#";
		private const string ColumnNameRole = "#ROLE#";
		private const string ColumnNameNote = "#NOTE#";
		private const string ColumnNameIsReheasal = "#ISREHEARSAL#";
		private const string ColumnNameStatus = "#STATUS#";

		/// <summary>
		/// Resolved on first use, so a dialog that never shows a message never resolves the
		/// service.
		/// </summary>
		private readonly System.Lazy<IMessageService> m_msgService = new System.Lazy<IMessageService>(() => Dependency.Resolve<IMessageService>());

		private readonly ts_DataPersContractConfirmation m_confirmation;
		/// <summary>
		/// Kept so addressItem_Click can force a re-read and so the Format handler stays attached
		/// to this one binding.
		/// </summary>
		private System.Windows.Forms.Binding m_addresseeBinding;
		private readonly bool m_showDates;
		/// <summary>
		/// Points at DataDeleteCallBack, which asks before a delete that is allowed and cancels
		/// unless the user answers Yes.
		/// </summary>
		private ts_DataClass.DeleteDelegate m_onDataDeleteDelegate;
		/// <summary>
		/// False means ctxAddressees is rebuilt on the next button click; a chosen address resets
		/// it so the new current addressee drops out of the list.
		/// </summary>
		private bool m_addresseeMenuInitialized;
		private readonly IContractService m_contractService;
		private bool m_showTracking;
		/// <summary>
		/// Set by SetEnabled; btnOk_Click reads it to decide between saving and simply discarding
		/// changes.
		/// </summary>
		private bool m_hasWritePermission;

		public frmContractConfirmation([NotNull] ts_DataPersContractConfirmation confirmation)
		{
			// InitializeComponent must run before any control is touched below, and the
			// confirmation must be set before LoadTracking and LoadAttachments, which both read
			// it.
			Requires.NotNull(confirmation, "confirmation");
			m_confirmation = confirmation;
			m_contractService = Dependency.Resolve<IContractService>();
			InitializeComponent();

			m_onDataDeleteDelegate = DataDeleteCallBack;

			if (m_confirmation.IsNew)
			{
				// Only a new document gets this default subject, built from its document type and
				// today's date, so OK's subject check passes unless the user clears it.
				m_confirmation.Subject =
					string.Format(frmContractConfirmation_SR.NewConfirmationSubject_Format, m_confirmation.DocumentType.ConvertToString(), DateTime.Today);
			}

			btnAddDate.Image = ImageResources.Add;
			btnDeleteDate.Image = ImageResources.Delete;
			tsbtnAddAttachment.Image = ImageResources.Add;
			tsbtnDeleteAttachment.Image = ImageResources.Delete;

			// The confirmation itself is left out of the parent list, so it cannot be chosen as
			// its own parent.
			cboParent.Properties.DataSource = m_confirmation.Contract.ContractConfirmations.Where(n => n != m_confirmation).ToList();

			var licenseManager = Dependency.Resolve<LicenseManager>();

			// Dates are shown only when neither the module nor the contract type is Biblio and the
			// user is licensed for the Contracts product.
			m_showDates = confirmation.Contract.ModulGruppe.Modul != ts_Module.Biblio
						  && confirmation.Contract.ContractType.VArt != ts_DataContractType.ts_Dataart.Biblio
						  && licenseManager.GetUserLicensedProducts()
											.Any(n => n == JalbenoProduct.Contracts);

			// Tracking is shown only if one of the user's group-scoped memberships is for this
			// contract's module group and carries either tracking permission flag.
			m_showTracking = ts_evt.Security.User.UserGroups.Any(
				ug =>
				ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Gruppe &&
				ug.Gruppe == confirmation.Contract.ModulGruppe &&
				((ContractDataPermissions)ug.OptionsFlag).IsFlaggedWith(FlagType.Any, ContractDataPermissions.EditTrackingDate, ContractDataPermissions.EditTrackingDeadline));

			// With both panels shown, the designer's three rows of about 33 percent stay as they
			// are. Without dates but with tracking, for example, the rows become 0, 50 and 50, so
			// tracking and attachments share the height.
			if (!m_showDates && !m_showTracking)
			{
				tableLayoutPanel.RowStyles[0].Height = 0;
				tableLayoutPanel.RowStyles[1].Height = 0;
				tableLayoutPanel.RowStyles[2].Height = 100;
			}
			else if (!m_showDates)
			{
				tableLayoutPanel.RowStyles[0].Height = 0;
				tableLayoutPanel.RowStyles[1].Height = 50;
				tableLayoutPanel.RowStyles[2].Height = 50;
			}
			else if (!m_showTracking)
			{
				tableLayoutPanel.RowStyles[0].Height = 50;
				tableLayoutPanel.RowStyles[1].Height = 0;
				tableLayoutPanel.RowStyles[2].Height = 50;
			}

			// LoadAttachments has to run before SetEnabled, because SetEnabled enables the
			// attachment toolbar only when dcg was enabled here.
			LoadTracking();
			LoadAttachments();

			// The first group-scoped membership for the contract's module group decides the
			// rights; with none, null is passed and every editable box ends up disabled.
			SetEnabled(ts_evt.Security.User.UserGroups.FirstOrDefault(
				ug =>
				ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Gruppe
				&&
				ug.Gruppe == confirmation.Contract.ModulGruppe));
		}

		#region Methods
		/// <summary>
		/// With no attachment service the grid and toolbar stay disabled and no columns are built;
		/// otherwise the grid is bound to a List of the confirmation's attachments, which
		/// tsbtnAddAttachment_Click later casts back to IList.
		/// </summary>
		private void LoadAttachments()
		{
			if(!m_contractService.IsAttachmentServiceAvailable()){
				dcg.Enabled = false;
				tsAttachments.Enabled = false;
				return;
			}
			dcg.Enabled = true;
			tsAttachments.Enabled = true;
			InitializeAttachmentGrid();
			var boundContractAttachments = m_contractService.GetContractAttachment(m_confirmation).ToList();
			dcg.DataSource = boundContractAttachments;
		}

		/// <summary>
		/// Builds the attachment grid's columns: two image-only columns that act as buttons through
		/// dcg_CellClick, then name, file type and note.
		/// </summary>
		private void InitializeAttachmentGrid()
		{
			// Both image columns share one image map; the delegate picks index 0 (Open) for every
			// row of this column and index 1 (Save) in the next.
			dcg.Columns.Add(new UnboundImageGridColumn
			{
				Name = "#Open#",
				Caption = string.Empty,
				DataType = typeof(string),
				Width = 20,
				ImageMap = new System.Collections.Generic.Dictionary<int, System.Drawing.Image>
				{
					{0,ImageResources.Open},
					{1,ImageResources.Save}
				},
				GetImageFromDataDelegate = a => 0
			});
			dcg.Columns.Add(new UnboundImageGridColumn
			{
				Name = "#Save#",
				Caption = string.Empty,
				DataType = typeof(string),
				Width = 20,
				ImageMap = new System.Collections.Generic.Dictionary<int, System.Drawing.Image>
				{
					{0,ImageResources.Open},
					{1,ImageResources.Save}
				},
				GetImageFromDataDelegate = a => 1
			});
			dcg.Columns.Add(new GridColumn("Name", Properties.Resources.frmContractConfirmation_AttachmentGrid_NameColumnCaption, typeof(string)){
				Width = 250
			});

			// The file type lookup lists the KnownFileType enum, showing each entry's Value and
			// storing its Key, and does not allow an empty choice.
			var lookupInfo = new GridColumnLookupConfiguration
			{
				AllowNull = false,
                ColumnNames = "Value",
				ColumnWidths = "100",
				DataSource = Jalbeno.Framework.Tools.ts_Tools.EnumToList<Jalbeno.AttachmentClient.KnownFileType>(),
				DisplayMember = "Value",
				ValueMember = "Key"
			};

			dcg.Columns.Add(new LookupGridColumn("FileType", Properties.Resources.frmContractConfirmation_AttachmentGrid_TypeColumnCaption, typeof(KnownFileType), 100, lookupInfo));

			dcg.Columns.Add(new GridColumn("Note", Properties.Resources.frmContractConfirmation_AttachmentGrid_NoteColumnCaption, typeof(string)));
			dcg.AllowAddNew = false;
			dcg.AddingNew += dcg_AddingNew;
		}

		/// <summary>
		/// Copies the attachment into a local file under Attachments named after the original file
		/// and opens it with the associated program; it does nothing if the row is not a
		/// ContractAttachment or the stream cannot be fetched.
		/// </summary>
		private void OpenFile(object a)
		{
			var contractAttachment = a as ContractAttachment;
			if (contractAttachment == null)
			{
				return;
			}
			var stream = GetAttachment(contractAttachment);
			if (stream == null) {
				return;
			}
			var extension = Path.GetExtension(contractAttachment.Attachment.OriginalFileName);
			// The leading dot is removed, so an original name like report.pdf passes pdf to
			// GetFileName together with the caption report.
			if (extension.StartsWith("."))
			{
				extension = extension.Substring(1);
			}
			var caption = Path.GetFileNameWithoutExtension(contractAttachment.Attachment.OriginalFileName);
			var file = ts_FileTools.GetFileName(extension, "Attachments", caption);
			// Create with write access replaces an existing file of the same name.
			var fileStream = new FileStream(file, FileMode.Create, System.IO.FileAccess.Write);
			stream.CopyTo(fileStream);
			fileStream.Close();
			Tools.ShowDocument(file);
		}

		/// <summary>
		/// Supplies the new row from the file dialog; on cancel or a null service result NewObject
		/// is left unset.
		/// </summary>
		private void dcg_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
		{
			var att = AddAttachment();
			if (att == null)
			{
				return;
			}
			e.NewObject = att;
		}

		/// <summary>
		/// Same checks as OpenFile, then asks where to save; the dialog filter is formatted with
		/// the original file's extension, and canceling leaves nothing written.
		/// </summary>
		private void SaveFile(object a)
		{
			var contractAttachment = a as ContractAttachment;
			if (contractAttachment == null)
			{
				return;
			}
			var stream = GetAttachment(contractAttachment);
			if (stream == null)
			{
				return;
			}
			var dialog = new System.Windows.Forms.SaveFileDialog
			{
				Filter = String.Format(Jalbeno.Kontakt.Properties.Resources.frmContractConfirmation_SaveFile_FileFormat, Path.GetExtension(contractAttachment.Attachment.OriginalFileName))
			};
			if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK){
				return;
			}
			var saveStream = dialog.OpenFile();
			stream.CopyTo(saveStream);
			saveStream.Close();
		}

		/// <summary>
		/// Runs after the constructor, so m_showDates is already known; the dates grid gets columns
		/// and a data source only when dates are shown.
		/// </summary>
		private void frmContractConfirmation_Load(object sender, EventArgs e)
		{
			if (m_showDates)
			{
				InitializeDatesGrid();
				bsDateConfirmations.DataSource = m_confirmation.ContractDateConfirmations;
			}
			// Binding to the type first gives the BindingSource an empty list of that type, so the
			// bindings below can be made before the confirmation is added as its one item.
			bsContractConfirmation.DataSource = typeof(ts_DataPersContractConfirmation);

			// Update mode Never keeps the read-only addressee box from writing back; the addressee
			// changes only through the address menu.
			m_addresseeBinding = new System.Windows.Forms.Binding("Text", bsContractConfirmation, "Addressee", true, System.Windows.Forms.DataSourceUpdateMode.Never);
			m_addresseeBinding.Format += m_addresseeBinding_Format;
			txtEmpfaenger.DataBindings.Add(m_addresseeBinding);
			txtSubject.DataBindings.Add("Text", bsContractConfirmation, "Subject");
			txtSummary.DataBindings.Add("Text", bsContractConfirmation, "Summary");
			txtDocumentNo.DataBindings.Add("Text", bsContractConfirmation, "DocumentNo");
			bsContractConfirmation.Add(m_confirmation);

			cboCDStatus.DisplayMember = "Name";
			cboCDStatus.ColumnNames = "Name";
			cboCDStatus.DataSource = ts_evt.BasicCache.GetData_C<ts_DataPersContractDateStatus_C>(ts_BasicData.ContractDateStatus);
			// No status is preselected; btnOk_Click sets a status only when the user has picked
			// one.
			cboCDStatus.SelectedIndex = -1;

			cboParent.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Subject", 150));
			cboParent.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DocumentNo"));
			cboParent.Properties.DisplayMember = "Subject";
			cboParent.Properties.NullText = string.Empty;
			cboParent.Properties.ShowHeader = false;
			cboParent.Properties.ShowFooter = false;
			cboParent.MakeNullableEditor();

			// Clearing the parent box writes null to the confirmation instead of an empty value.
			cboParent.DataBindings.Add("EditValue", bsContractConfirmation, "ParentContractConfirmation", true).DataSourceNullValue = null;

			cboValidityStatus.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
			cboValidityStatus.Properties.DisplayMember = "Value";
			cboValidityStatus.Properties.ValueMember = "Key";
			cboValidityStatus.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			cboValidityStatus.Properties.DataSource = Jalbeno.Framework.Tools.ts_Tools.EnumToList<ts_DataPersContractConfirmation.ts_ValidityStatus>();
			cboValidityStatus.Properties.NullText = string.Empty;
			cboValidityStatus.Properties.ShowHeader = false;
			cboValidityStatus.Properties.ShowFooter = false;

			// Null input is turned off, so a validity status always has to stay chosen.
			cboValidityStatus.DataBindings.Add("EditValue", bsContractConfirmation, "ValidityStatus", true);
		}

		/// <summary>
		/// Without tracking rights the grid stays empty and the single status box is shown instead;
		/// the same happens below when the document type has no workflow statuses.
		/// </summary>
		private void LoadTracking()
		{
			if (!m_showTracking)
			{
				lblCDStatus.Visible = true;
				cboCDStatus.Visible = true;
				return;
			}

			var workflow = ts_evt.BasicCache.GetData_C<ts_DataPersContractTrackingWorkflow_C>(ts_BasicData.DocSet);
			// Takes the distinct statuses of all workflow entries for this document type, ordered
			// by their Sort value, one grid row each.
			var workflows = (from n in workflow where m_confirmation.DocumentType == n.DocumentType select n.ContractTrackingStatus).Distinct().OrderBy(n => n.Sort).ToList();

			fgTracking.SetJalbenoStyle();
			// Row 0 is the header, so 3 statuses give a Count of 4 with statuses in rows 1 to 3.
			fgTracking.Rows.Count = workflows.Count + 1;
			fgTracking.HighLight = HighLightEnum.Always;

			fgTracking.ExtendLastCol = true;
			var column = fgTracking.Cols.Add();
			column.Width = 110;
			column.Caption = frmContractConfirmation_SR.Tracking_ColumnCaption;
			column.DataType = typeof(string);
			column.AllowEditing = false;

			column = fgTracking.Cols.Add();
			column.Width = 110;
			column.Caption = frmContractConfirmation_SR.frmContractConfirmation_DeadLineDate_ColumnCaption;
			column.DataType = typeof(DateTime?);
			column.Format = "d";

			column = fgTracking.Cols.Add();
			column.Width = 110;
			column.Caption = frmContractConfirmation_SR.Datum_ColumnCaption;
			column.DataType = typeof(DateTime?);
			column.Format = "d";
			column.AllowEditing = true;

			column = fgTracking.Cols.Add();
			column.Width = 110;
			column.Caption = frmContractConfirmation_SR.User_ColumnCaption;
			column.DataType = typeof(string);
			column.AllowEditing = false;

			column = fgTracking.Cols.Add();
			column.Width = 110;
			column.Caption = frmContractConfirmation_SR.frmContractConfirmation_NoteColumnCaption;
			column.DataType = typeof(string);
			column.AllowEditing = true;

			int i = 0;
			// Keyed by status, so each status may appear in at most one tracking, or ToDictionary
			// throws; a status without a tracking leaves its row blank apart from the name.
			var contractTrackings = m_confirmation.ContractTrackings.ToDictionary(n => n.ContractTrackingStatus);
			foreach (var row in workflows)
			{
				i++;
				fgTracking.SetData(i, COL_StatusNameAndUserData, row.Name);
				fgTracking.Rows[i].UserData = row;
				ts_DataPersContractTracking trackingEntry;
				if (contractTrackings.TryGetValue(row, out trackingEntry))
				{
					fgTracking.SetData(i, COL_TrackingDate, trackingEntry.TrackingDate);
					fgTracking.SetData(i, COL_UserName, trackingEntry.UserNameCreate);
					fgTracking.SetData(i, COL_Note, trackingEntry.Note);
					fgTracking.SetUserData(i, COL_StatusNameAndUserData, trackingEntry);
				}
			}

			if (workflows.Count == 0)
			{
				lblCDStatus.Visible = true;
				cboCDStatus.Visible = true;
			}
		}

		/// <summary>
		/// Reads the edited row back, saves it through SaveTracking and writes the saved dates and
		/// user into the row. The values go through ToString before converting, because StartEdit
		/// puts a date string into the cell.
		/// </summary>
		private void fgTracking_AfterEdit(object sender, RowColEventArgs e)
		{
			DateTime? trackingDate = fgTracking.GetData(e.Row, COL_TrackingDate) == null ? (DateTime?)null : Convert.ToDateTime(fgTracking.GetData(e.Row, COL_TrackingDate).ToString());
			DateTime? deadlineDate = fgTracking.GetData(e.Row, COL_DeadLineDate) == null ? (DateTime?)null : Convert.ToDateTime(fgTracking.GetData(e.Row, COL_DeadLineDate).ToString());
            string note = fgTracking.GetData(e.Row, COL_Note) == null ? string.Empty : fgTracking.GetData(e.Row, COL_Note).ToString();
			var trackingEntry = (ts_DataPersContractTracking)fgTracking.GetUserData(e.Row, COL_StatusNameAndUserData);
			var status = (ts_DataPersContractDateStatus)fgTracking.Rows[e.Row].UserData;

			ts_DataPersContractTracking savedTracking;
			try
			{
				savedTracking = SaveTracking(trackingEntry, status, trackingDate, deadlineDate, note);
			}
			catch (Exception ex)
			{
				m_msgService.Value.ShowError(frmContractConfirmation_SR.SaveDataUnknownError_Message, ex);
				return;
			}

			// A null result clears the row's dates, user and stored entry.
			if (savedTracking == null)
			{
				fgTracking.SetData(e.Row, COL_DeadLineDate, null);
				fgTracking.SetData(e.Row, COL_TrackingDate, null);
				fgTracking.SetData(e.Row, COL_UserName, null);
				fgTracking.SetUserData(e.Row, COL_StatusNameAndUserData, null);
				return;
			}
			fgTracking.SetData(e.Row, COL_DeadLineDate, savedTracking.DeadlineDate);
			fgTracking.SetData(e.Row, COL_TrackingDate, savedTracking.TrackingDate);
			fgTracking.SetData(e.Row, COL_UserName, savedTracking.UserNameCreate);
			fgTracking.SetUserData(e.Row, COL_StatusNameAndUserData, savedTracking);
		}

		/// <summary>
		/// A new confirmation is saved first so the tracking can refer to a stored document; a
		/// failure there or in the entry's own Save is thrown as an Exception with the save
		/// message. A missing entry is created for the row's status and added to the confirmation's
		/// trackings.
		/// </summary>
		private ts_DataPersContractTracking SaveTracking(ts_DataPersContractTracking entry, ts_DataPersContractDateStatus status, DateTime? trackingDate, DateTime? deadlineDate, string note)
		{
			string message;

			if (m_confirmation.IsNew && !m_confirmation.Save(out message))
				throw new Exception(message);

			if (entry == null)
			{
				entry = new ts_DataPersContractTracking_C(ts_evt.aktConnection).GetNew();
				entry.ContractTrackingStatus = status;
				entry.ContractConfirmation = m_confirmation;
				m_confirmation.ContractTrackings.Add(entry);
			}

			entry.TrackingDate = trackingDate;
			entry.DeadlineDate = deadlineDate;
			entry.Note = note;

			if (!entry.Save(out message))
				throw new Exception(message);
			return entry;
		}

		/// <summary>
		/// Builds a one-line caption for an address; a null address gives an empty string.
		/// </summary>
		private string GetAddressCaption(ts_DataAddress address, bool addName)
		{
			if (address == null)
			{
				return string.Empty;
			}
			var caption = string.Empty;
			// With addName set and a name present, the name comes first in parentheses, with [A]
			// added when the address belongs to the contract's agency.
			if (addName && !string.IsNullOrEmpty(address.AdrName))
			{
				if (m_confirmation.Contract.ContractDetail != null && address.Parent == m_confirmation.Contract.ContractDetail.Agentur)
				{
					caption = string.Format("({0}[A])", address.AdrName);
				}
				else
				{
					caption = string.Format("({0})", address.AdrName);
				}
			}


			caption = caption.AddWithSpace(address.Parent.Fullname);
			// Line breaks in the postal address become comma separators, so lines Main St 1 and
			// 12345 Town become Main St 1, 12345 Town.
			caption = caption.Add(address.Anschrift.Trim().Replace(Environment.NewLine, ", "), ", ");

			return caption;
		}

		[System.ComponentModel.Localizable(false)]
		private void m_addresseeBinding_Format(object sender, System.Windows.Forms.ConvertEventArgs e)
		{
			// The bound address is shown without its name part, unlike the menu entries built in
			// InitializeAddresseeMenu.
			var address = (ts_DataAddress)e.Value;

			e.Value = GetAddressCaption(address, false);
		}

		/// <summary>
		/// Editing is off; the columns have no matching fields, so every cell is filled through
		/// fgDates_GetUnboundValue.
		/// </summary>
		private void InitializeDatesGrid()
		{
			fgDates.SetJalbenoStyle();
			fgDates.HighLight = HighLightEnum.Always;
			fgDates.AllowEditing = false;
			var column = fgDates.Cols.Add();
			column.Width = 110;
			column.Name = ColumnNameDate;
			column.Caption = frmContractConfirmation_SR.Column_Date_Caption;
			column.DataType = typeof(string);

			column = fgDates.Cols.Add();
			column.Name = ColumnNamePlay;
			column.Caption = frmContractConfirmation_SR.Column_Production_Caption;
			column.DataType = typeof(string);

			column = fgDates.Cols.Add();
			column.Name = ColumnNameRole;
			column.Caption = frmContractConfirmation_SR.Column_Role_Caption;
			column.DataType = typeof(string);

			column = fgDates.Cols.Add();
			column.Name = ColumnNameNote;
			column.Caption = frmContractConfirmation_SR.Column_Note_Caption;
			column.DataType = typeof(string);

			column = fgDates.Cols.Add();
			column.Name = ColumnNameIsReheasal;
			column.Caption = frmContractConfirmation_SR.Column_ActivityType_Caption;
			column.DataType = typeof(string);

			column = fgDates.Cols.Add();
			column.Name = ColumnNameStatus;
			column.Caption = frmContractConfirmation_SR.Column_State_Caption;
		}

		/// <summary>
		/// Computes each dates cell from the row's contract date confirmation and its contract
		/// date.
		/// </summary>
		private void fgDates_GetUnboundValue(object sender, UnboundValueEventArgs e)
		{
			var column = fgDates.Cols[e.Col];
			var row = fgDates.Rows[e.Row].DataSource as ts_DataPersContractDateConfirmation;
			switch (column.Name)
			{
				case ColumnNameDate:
					e.Value = Zeitraum.PrettyPrint(row.ContractDate.Start, row.ContractDate.End, true, false);
					break;

				case ColumnNamePlay:
					// Without a loaded role the production column shows the raw role id instead of
					// a title.
					if (row.ContractDate.Role == null)
					{
						e.Value = "RoleId: " + row.ContractDate.RoleId;
					}
					else
					{
						e.Value = row.ContractDate.Role.Stueck.Title;
					}
					break;

				case ColumnNameNote:
					e.Value = row.ContractDate.Note;
					break;

				case ColumnNameIsReheasal:
					// The rehearsal or performance label appears only for cast or activity dates;
					// other dates get an empty cell.
					if (row.ContractDate.IsCastDate || row.ContractDate.IsActivityDate)
					{
						e.Value = row.ContractDate.IsRehearsal ? frmContractConfirmation_SR.Rehearsal : frmContractConfirmation_SR.Performance;
					}
					else
					{
						e.Value = string.Empty;
					}
					break;

				case ColumnNameRole:
					e.Value = row.ContractDate.Role == null ? string.Empty : row.ContractDate.Role.RolleKurz;
					break;

				case ColumnNameStatus:
					// A cancellation adds the canceled text to the status name.
					e.Value = row.ContractDate.Status.Name + (row.IsCancellation ? frmContractConfirmation_SR.Canceled : "");
					break;
			}
		}

		/// <summary>
		/// Without write permission OK just rolls back changes and closes, leaving DialogResult
		/// unset. Otherwise a missing subject or addressee is flagged on its control and the dialog
		/// stays open.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (!m_hasWritePermission)
			{
				m_confirmation.RejectChanges();
				Close();
				return;
			}
			if (string.IsNullOrEmpty(m_confirmation.Subject))
			{
				errorProvider.SetError(txtSubject, frmContractConfirmation_SR.SubjectMissing_Message);
				return;
			}
			if (m_confirmation.Addressee == null)
			{
				errorProvider.SetError(btnAddressee, frmContractConfirmation_SR.RecipientMissing_Message);
				return;
			}
			try
			{
				string message;
				// The chosen date status is applied only after the confirmation saved, and
				// DialogResult becomes OK only then; a failed save shows its message and keeps the
				// dialog open.
				if (m_confirmation.Save(out message))
				{

					if (cboCDStatus.SelectedItem != null)
					{
						m_confirmation.SetStatus((ts_DataPersContractDateStatus)cboCDStatus.SelectedItem,m_confirmation.DocumentType);
					}
					DialogResult = System.Windows.Forms.DialogResult.OK;
					Close();
				}
				else
				{
					m_msgService.Value.ShowError(string.Format(frmContractConfirmation_SR.SaveDataFailed_Message, message));
				}
			}
			catch (Exception ex)
			{
				m_msgService.Value.ShowError(frmContractConfirmation_SR.SaveDataUnknownError_Message, ex);
			}
		}

		private void btnAbbrechen_Click(object sender, EventArgs e)
		{
			// The boxes reread the rejected values, so the validation on closing writes back the
			// stored values, not the typed ones.
			m_confirmation.RejectChanges();
			bsContractConfirmation.ResetBindings(false);
			Close();
		}

		/// <summary>
		/// Delete callback: an allowed delete goes ahead only on Yes, a refused one just shows its
		/// reason.
		/// </summary>
		private void DataDeleteCallBack(ts_DataClass c, DeleteDelegateArgs args)
		{
			if (args.CanDelete)
			{
				var result = m_msgService.Value.AskYesNoQuestion(args.Message, frmContractConfirmation_SR.DeleteDataConfirmation_Message);
				if (result != MessageServiceResult.Yes)
					args.Cancel = true;
			}
			else
			{
				m_msgService.Value.ShowInformation(args.Message, frmContractConfirmation_SR.DeleteDataDenied_Message);
			}
		}

		private void txtSubject_TextChanged(object sender, EventArgs e)
		{
			// Removes the missing-subject marker as soon as the user types.
			errorProvider.SetError(txtSubject, string.Empty);
		}

		private void btnAddressee_Click(object sender, EventArgs e)
		{
			InitializeAddresseeMenu();
			// The menu opens at the button's lower right corner and drops below and to the left.
			ctxAddressees.Show(btnAddressee, new System.Drawing.Point(btnAddressee.Width, btnAddressee.Height), System.Windows.Forms.ToolStripDropDownDirection.BelowLeft);
		}

		[System.ComponentModel.Localizable(false)]
		private void InitializeAddresseeMenu()
		{
			// Built once until a selection resets the flag, so repeated clicks reuse the same
			// items.
			if (m_addresseeMenuInitialized)
				return;

			m_addresseeMenuInitialized = true;

			var addresses = m_confirmation.Contract.Person.Adressen as System.Collections.Generic.IEnumerable<ts_DataAddress>;
			if (m_confirmation.Contract.ContractDetail != null && m_confirmation.Contract.ContractDetail.Agentur != null)
			{
				addresses = addresses.Concat(m_confirmation.Contract.ContractDetail.Agentur.Adressen);
			}
			if (m_confirmation.Addressee != null)
			{
				var currentAddress = m_confirmation.Addressee;
				addresses = addresses.Where(a => a != currentAddress);
			}

			ctxAddressees.Items.Clear();
			foreach (var address in addresses)
			{
				var item = new System.Windows.Forms.ToolStripMenuItem(GetAddressCaption(address, true)) { Tag = address };
				item.Click += addressItem_Click;
				ctxAddressees.Items.Add(item);
			}
		}

		private void addressItem_Click(object sender, EventArgs e)
		{
			// The menu item's Tag holds the address chosen in InitializeAddresseeMenu.
			m_confirmation.Addressee = ((System.Windows.Forms.ToolStripMenuItem)sender).Tag as ts_DataAddress;
			// Under Mono the binding does not follow the document's change, so the box reads it anew.
			m_addresseeBinding.ReadValue();
			// Reset so the next menu leaves out the new addressee and offers the previous one
			// again.
			m_addresseeMenuInitialized = false;
		}

		private void btnAddDate_Click(object sender, EventArgs e)
		{
			// Whatever the modal dialog changed on the confirmation's dates is shown once the grid
			// is refreshed from the collection.
			new frmAddContractDateConfirmation2(m_confirmation).ShowDialog();

			bsDateConfirmations.ResetBindings(false);
		}

		private void btnDeleteDate_Click(object sender, EventArgs e)
		{
			// A negative index means no data row is current, and nothing happens.
			var index = fgDates.GetDataIndex();
			if (index < 0)
				return;

			var confirmation = bsDateConfirmations[index] as ts_DataPersContractDateConfirmation;

			try
			{
				// The grid is refreshed only if the collection removed the item; otherwise a
				// warning is shown and the grid is left alone.
				if (m_confirmation.ContractDateConfirmations.Remove(confirmation))
					bsDateConfirmations.ResetBindings(false);
				else
					m_msgService.Value.ShowWarning(frmContractConfirmation_SR.DeleteDataUnknownError_Message);
			}
			catch (Exception ex)
			{
				m_msgService.Value.ShowError(frmContractConfirmation_SR.DeleteDataFailed_Message, frmContractConfirmation_SR.DeleteDataFailed_Caption, ex);
			}
		}

		/// <summary>
		/// For a status with no entry yet, editing the deadline starts from today's short date
		/// string, which AfterEdit converts back to a date.
		/// </summary>
		private void fgTracking_StartEdit(object sender, RowColEventArgs e)
		{
			var trackingEntry = fgTracking.GetUserData(e.Row, COL_StatusNameAndUserData) as ts_DataPersContractTracking;

			if (e.Col == COL_DeadLineDate && trackingEntry == null)
			{
				fgTracking.SetData(e.Row, e.Col, DateTime.Today.ToString("d"));
				return;
			}

			// Editing the user name is refused while the row has no entry.
			if (e.Col == COL_UserName && trackingEntry == null)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Write right comes from the given group, and a null group means read-only. The tracking
		/// grid also opens for either tracking permission flag without write right, and the
		/// attachment toolbar needs write right plus an enabled attachment grid.
		/// </summary>
		private void SetEnabled([CanBeNull] ts_DataUserGruppe userGroup)
		{
			m_hasWritePermission = userGroup != null && userGroup.HasWriteRight;
			txtDocumentNo.Enabled = m_hasWritePermission;
			txtSubject.Enabled = m_hasWritePermission;
			cboParent.Enabled = m_hasWritePermission;
			cboValidityStatus.Enabled = m_hasWritePermission;
			btnAddressee.Enabled = m_hasWritePermission;
			txtSummary.Enabled = m_hasWritePermission;
			tsDates.Enabled = m_hasWritePermission;
			fgDates.Enabled = m_hasWritePermission;
			var permissionOptions = (ContractDataPermissions)(userGroup == null ? 0 : userGroup.OptionsFlag);
			fgTracking.Enabled = m_hasWritePermission ||
				permissionOptions.IsFlaggedWith(FlagType.Any, ContractDataPermissions.EditTrackingDate, ContractDataPermissions.EditTrackingDeadline);
			tsAttachments.Enabled = m_hasWritePermission && dcg.Enabled;
			cboCDStatus.Enabled = m_hasWritePermission;
		}
		#endregion

		#region Handling Attachment File

		/// <summary>
		/// Returns null, after a warning when the service reports failure, if there is no
		/// attachment, no result or no success; otherwise the attachment's content stream.
		/// </summary>
		private Stream GetAttachment(ContractAttachment contractAttachment)
		{
			if(contractAttachment == null){
				return null;
			}
			var result = m_contractService.GetAttachmentStream(contractAttachment);
			if(result == null){
				return null;
			}
			if (!result.Success){
				m_msgService.Value.ShowWarning(result.Message);
				return null;
			}
			return result.ReturnValue;
		}
		#endregion

		/// <summary>
		/// Appends the new attachment to the grid's list and reassigns it so the grid rereads its
		/// rows; a canceled dialog or null result adds nothing.
		/// </summary>
		private void tsbtnAddAttachment_Click(object sender, EventArgs e)
		{
			var att = AddAttachment();
			if (att == null) {
				return;
			}
			var list = dcg.DataSource as System.Collections.Generic.IList<ContractAttachment>;
			list.Add(att);
			dcg.DataSource = list;
			dcg.RereadDataFromDatasource();
		}

		/// <summary>
		/// Returns null when the dialog is canceled; the file stream is disposed once the service
		/// has handled it.
		/// </summary>
		private ContractAttachment AddAttachment() {
			var dialog = new System.Windows.Forms.OpenFileDialog();
			if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
				return null;
			}
			using(var stream = dialog.OpenFile()){
				return m_contractService.AddAttachment(dialog.FileName, stream, m_confirmation);
			}
		}

		/// <summary>
		/// Before the grid leaves a row, the current attachment and its information record are
		/// saved; failures show warnings but do not stop the row change.
		/// </summary>
		private void dcg_BeforeSelectedDataChange(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var att = dcg.Current as ContractAttachment;
			if (att == null) {
				return;
			}
			var result = m_contractService.UpdateAttachment(att.Attachment);
			if(!result.Success){
				m_msgService.Value.ShowWarning(result.Message);
			}
			string message;
			if (!att.ContractDocumentAttachmentInformations.Save(out message))
			{
			    m_msgService.Value.ShowWarning(message);
			}
		}

		private void tsbtnDeleteAttachment_Click(object sender, EventArgs e)
		{
			// Triggers dcg_BeforeSelectedDataDelete, which asks and deletes through the service.
			dcg.DeleteCurrent();
		}

		/// <summary>
		/// The delete is canceled when no attachment is current, the user does not answer Yes, or
		/// the service fails. On success the information record also leaves the confirmation's
		/// attachment collection.
		/// </summary>
		private void dcg_BeforeSelectedDataDelete(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var att = dcg.Current as ContractAttachment;
			if (att == null)
			{
				e.Cancel = true;
				return;
			}
			var result = m_msgService.Value.AskYesNoWarning(String.Format(frmAddContractDateConfirmation_SR.frmContractConfirmation_DeleteAttachmentQuestionFormat, att.Name));
			if (result != MessageServiceResult.Yes)
			{
				e.Cancel = true;
				return;
			}
			var deleteResult = m_contractService.DeleteAttachments(att);
			if (deleteResult.Success)
			{
				m_confirmation.ContractDocumentAttachments.Remove(att.ContractDocumentAttachmentInformations);
				return;
			}
			e.Cancel = true;
			m_msgService.Value.ShowWarning(deleteResult.Message);
		}

		private void dcg_CellClick(object sender, EventArgs e)
		{
			// The mouse column index is shifted down by one to index Columns, so mouse column 1
			// maps to #Open# and 2 to #Save#; header row 0 and every other column do nothing.
			var col = dcg.CurrentMouseColIndex - 1;
			var row = dcg.CurrentMouseRowIndex;
			if (row < 1 || col > 1 || col < 0) {
				return;
			}
			if (dcg.Columns[col].Name == "#Save#") {
				SaveFile(dcg.Current);
			} else if (dcg.Columns[col].Name == "#Open#") {
				OpenFile(dcg.Current);
			}
		}

		private void fgTracking_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				Delete();
			}
		}

		/// <summary>
		/// Removes the tracking entry of the current row. New entries, entries without a tracking
		/// date and those dated today go without asking; any other is deleted only after a Yes
		/// naming its status and date.
		/// </summary>
		private void Delete()
		{
			if (fgTracking.Row < 0)
				return;

			var trackingEntry = fgTracking.GetUserData(fgTracking.Row, COL_StatusNameAndUserData) as ts_DataPersContractTracking;

			if (trackingEntry == null)
				return;

			if (!trackingEntry.IsNew && trackingEntry.TrackingDate != null &&
			    trackingEntry.TrackingDate.Value.Date != DateTime.Today &&
				m_msgService.Value.AskYesNoQuestion(
					string.Format(frmContractConfirmation_SR.frmContractConfirmation_Delete, trackingEntry.ContractTrackingStatus.Name,
								  trackingEntry.TrackingDate.Value.ToShortDateString())) != MessageServiceResult.Yes)
				return;

			// The entry is deleted, dropped from its confirmation's trackings and cleared from the
			// row, so the status shows as untracked again.
			trackingEntry.Delete();
			trackingEntry.ContractConfirmation.ContractTrackings.Remove(trackingEntry);
			fgTracking.SetData(fgTracking.Row, COL_TrackingDate, null);
			fgTracking.SetData(fgTracking.Row, COL_UserName, null);
			fgTracking.SetUserData(fgTracking.Row, COL_StatusNameAndUserData, null);
		}
	}
}
