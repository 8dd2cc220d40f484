/*
 * Shows and edits one contact (ts_DataPersonal): its name, search name, function, salutation,
 * category, memo, addresses, communication entries, additional data, secondary contacts and notes,
 * plus a status strip for owner group, module visibility, sharing and active state. Assigning
 * Person runs SetPers, which binds the contact into two binding sources, hands it to the child
 * controls, sets what is enabled from its lock state and permissions, loads the communication grid
 * through InitKom and fills the status strip through InitStatusleiste. Save and RejectChanges act
 * only on that contact, and the toolbar buttons call them. Adding or importing a contact replaces
 * the shown one and raises CurrentChanged. The constructor must have built the grid columns, the
 * owner groups and the category list before SetPers runs, because SetPers reads all three.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.Popup;
using Jalbeno.Framework.Mail;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Forms2;
using Jalbeno.Kontakt.Kom;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Interfaces;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// A host shows a contact through Person, persists or reverts it through Save and
    /// RejectChanges, passes itself down through ParentContainer, and listens to CurrentChanged to
    /// learn when the control switched to another contact on its own.
    /// </summary>
    public class ctrl_PersStamm : UserControl, IPersonTabControl, IPersonControl
    {
        /// <summary>
        /// This is the contact currently shown, or null when none is. It is assigned only in
        /// SetPers, and the delete handler also clears it through the Person setter.
        /// </summary>
        private ts_DataPersonal m_person;
        /// <summary>
        /// The setter forwards this value to the additional data, notes and secondary contact
        /// controls.
        /// </summary>
        private IPersonControl m_parentContainer;
        /// <summary>
        /// This is created on the first InitKom that has enough permission and is never replaced.
        /// It is also the grid's DALObject, and gKom_AddingNew uses it to create new communication
        /// entries.
        /// </summary>
        private ts_DataKom_C m_kcDal = null;
        /// <summary>
        /// The message service is resolved at once in the constructor, while the contact service
        /// below only gets a lazy wrapper there.
        /// </summary>
        private readonly IMessageService m_messageService;
        /// <summary>
        /// The contact service is resolved on the first Value access, which normally happens in
        /// SetPers when write protection is checked.
        /// </summary>
        private readonly Lazy<IContactService> m_contactService;
        /// <summary>
        /// The services are resolved on first use, not during construction.
        /// </summary>
        private readonly Lazy<IContactViewService> m_contactViewService = new Lazy<IContactViewService>(() => Dependency.Resolve<IContactViewService>());
        /// <summary>
        /// Only the two mail handlers use this service, to open a message with the vCard attached.
        /// </summary>
        private readonly Lazy<IMailerService> m_mailerService = new Lazy<IMailerService>(() => Dependency.Resolve<IMailerService>());

        /// <summary>
        /// This is set just before the popup is shown and cleared in Popup_Closed, so a second
        /// click on cmdPermission closes the popup instead of opening it again.
        /// </summary>
        private bool m_popupIsOpen;
        /// <summary>
        /// This stays null until the first cmdPermission click, and that null state is what makes
        /// cmdPermission_Click call InitPop.
        /// </summary>
        private ctrlPersonPermissionGroup m_personPermissionGroup;
        /// <summary>
        /// The popup hosts m_personPermissionGroup. Its Closed event saves the groups.
        /// </summary>
        private Popup m_popupPersonPermissionGroup;
        /// <summary>
        /// This is true while InitStatusleiste loads the status controls.
        /// </summary>
        private bool m_initializing;
        /// <summary>
        /// This is filled once in InitCboOwner and reused for every contact.
        /// </summary>
        private IList<ts_DataGroup> m_editGroups;

        /// <summary>
        /// This is the designer container. The tooltip, the context menu and both binding sources
        /// are created into it, and Dispose releases it.
        /// </summary>
        private IContainer components;
        private ToolTip tipZuordnung;
        private SplitContainer scHorizontal;
        /// <summary>
        /// After SetPers this source holds exactly one item, the shown contact, so every control
        /// bound to it edits that contact.
        /// </summary>
        private BindingSource bsPerson;
        private ctrlNotes ctrlNotes1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsRemoveItem;
        private ToolStripSeparator tsSeparator1;
        private ToolStripButton tsSaveItem;
        private ToolStripButton tsUndoItem;
        private ToolStripButton tsPrintItem;
        private ToolStripLabel tsPersIdItem;
        /// <summary>
        /// This source holds the contact's PersDetails, or nothing when the contact has none. Only
        /// the memo box is bound to it.
        /// </summary>
        private BindingSource bsPersonDetails;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslBesitzer;
        /// <summary>
        /// Each of its six menu items carries one module bit as a string in Tag. SetShowInModul and
        /// ShowInModul_CheckedChange convert between these bits and ShowInModul.
        /// </summary>
        private ToolStripDropDownButton tsddbShowinModul;
        private ToolStripMenuItem theadispoToolStripMenuItem;
        private ToolStripMenuItem theapersoToolStripMenuItem;
        private ToolStripMenuItem theakontaktToolStripMenuItem;
        private ToolStripMenuItem theaorchesterToolStripMenuItem;
        private ToolStripMenuItem theachorToolStripMenuItem;
        private ToolStripMenuItem theaballettToolStripMenuItem;
        /// <summary>
        /// The text and image of this button show whether the contact is private or public. A click
        /// opens the permission group popup above it.
        /// </summary>
        private ToolStripDropDownButton cmdPermission;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel tsslUserModified;
        private ToolStripStatusLabel tsslLastModified;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// This button copies the text and image of tsmiAktiv or tsmiAlt, so it always shows the
        /// current active state.
        /// </summary>
        private ToolStripDropDownButton tsddbAlt;
        private ToolStripMenuItem tsmiAktiv;
        private ToolStripMenuItem tsmiAlt;
        /// <summary>
        /// The owner group lookup lives inside the status strip and is bound to BesitzerGruppe. Its
        /// choices are set per contact at the end of SetPers.
        /// </summary>
        private LookUpEditToolStripItem cboOwnerGroup;
        private ToolStripDropDownButton tsmiExport;
        private ToolStripMenuItem tsmiExportCard;
        private ToolStripMenuItem tsmiSendWithDetails;
        private ToolStripSplitButton tsAddItem;
        private ToolStripMenuItem tsmiImportVCard;
        private ToolStripMenuItem tsmiAddNew;
        private ToolStripMenuItem tsmiExportWithDetails;
        private SplitContainer scVertical;
        private ctrlSecondaryContact ctrlSecondaryContact1;
        private ctrl_PersZusatzDaten ctrl_PersZusatzDaten;
        private Label label1;
        private TextBox txtBem;
        private Label label4;
        private LinkLabel lblName;
        private Label lblSalutation;
        private TextBox txtSalutation;
        private TextBox txtName;
        private TextBox txtSuchname;
        private TextBox txtPFunktion;
        private Label lblSuchname;
        private Label lblFunktion;
        private LookUpEdit cboContactCategory;
        private Label lblBereich;
        private ctrl_Adressen ctrl_Adressen1;
        /// <summary>
        /// This grid shows the contact's communication entries. Other handlers address its columns
        /// by index, so the column order built in InitPersCom matters.
        /// </summary>
        private ctrlDataClassGrid gKom;
        private Label lblTel_Kontakt;
        /// <summary>
        /// This menu serves the communication grid. Its items are enabled per entry in
        /// ctxKom_Opening.
        /// </summary>
        private ContextMenuStrip ctxKom;
        private ToolStripMenuItem tsmiKomSecret;
        private ToolStripMenuItem tsmiKomDelete;
        private ToolStripMenuItem tsmiKomDetails;
        private ToolStripMenuItem tsmiCopy;

        /// <summary>
        /// The constructor works in a fixed order: designer controls first, then images, bindings
        /// and editor settings, and last the initializers that need the runtime caches and the
        /// current user.
        /// </summary>
        public ctrl_PersStamm()
        {
            // Everything below uses controls that only exist after this call.
            InitializeComponent();

            // hack: NullText auf string.empty setzen, da "clear" nicht immand unterstützt
            cboOwnerGroup.LookUpEditControl.Properties.NullText = string.Empty;

            // The label stays blank until InitStatusleiste fills it for a shown contact.
            tsslLastModified.Text = string.Empty;

            // init grid
            tsmiKomDelete.Image = ImageResources.Delete;
            tsmiCopy.Image = ImageResources.Copy;
            tsAddItem.Image = ImageResources.Add;
            tsUndoItem.Image = ImageResources.Undo;
            tsSaveItem.Image = ImageResources.Save;
            tsPrintItem.Image = ImageResources.GenericPrint;
            tsRemoveItem.Image = ImageResources.GenericDelete;
            tsmiExport.Image = ImageResources.ExportToFile;
            tsPersIdItem.Text = string.Empty;

            toolStrip1.Renderer = new CustomizableToolStripRenderer { RoundedEdges = false, ShowBackground = true, ShowBorder = false };
            // The same menu serves as the ordinary and the data context menu.
            gKom.ContextMenuStrip = ctxKom;
            gKom.DataContextMenu = ctxKom;

            // The message service is needed by handlers that can run before any contact is shown,
            // such as adding a contact.
            m_messageService = Dependency.Resolve<IMessageService>();
            m_contactService = new Lazy<IContactService>(() => Dependency.Resolve<IContactService>());

            // Adding requires write permission on contacts in general, independent of the shown
            // contact.
            tsAddItem.Enabled = ts_DataPersonal_C.Permission == SQLRight.Schreiben;

            // Setting a type as DataSource lets the bindings below be declared before any contact
            // exists. SetPers later fills each source with the real object.
            bsPerson.DataSource = typeof(ts_DataPersonal);
            bsPersonDetails.DataSource = typeof(ts_DataPersDetail);
            // The memo is bound to the detail object, not to the contact, so it shows nothing when
            // PersDetails is null.
            txtBem.DataBindings.Add("Text", bsPersonDetails, "Memo");
            // The owner is bound to the lookup's EditValue, so choosing a group writes it straight
            // into BesitzerGruppe.
            cboOwnerGroup.LookUpEditControl.DataBindings.Add("EditValue", bsPerson, "BesitzerGruppe");
            txtSuchname.DataBindings.Add("Text", bsPerson, "Suchname");
            // Search name, function and salutation become read-only while the contact is locked.
            txtSuchname.DataBindings.Add("ReadOnly", bsPerson, "IsLocked");
            txtPFunktion.DataBindings.Add("Text", bsPerson, "PFunktion");
            txtPFunktion.DataBindings.Add("ReadOnly", bsPerson, "IsLocked");
            // A changed category also raises cboContactCategory_EditValueChanged, which refreshes
            // the name text.
            cboContactCategory.DataBindings.Add("EditValue", bsPerson, "ContactCategory");
            txtSalutation.DataBindings.Add("Text", bsPerson, "Ansprache");
            txtSalutation.DataBindings.Add("ReadOnly", bsPerson, "IsLocked");
            // With an empty NullText, no category is shown as an empty editor instead of a prompt.
            cboContactCategory.Properties.NullText = string.Empty;
            // A category must always be chosen; clearing it is not allowed.
            cboContactCategory.Properties.AllowNullInput = DefaultBoolean.False;
            // The editor shows the Name column, while the dropdown lists three columns of widths
            // 150, 180 and 120.
            cboContactCategory.Properties.DisplayMember = "Name";

            // The dropdown columns show the category name, its description and its address type,
            // with captions taken from resources.
            cboContactCategory.Properties.Columns.Add(
                new LookUpColumnInfo(
                    "Name",
                    150,
                    ctrl_Person_SR.ctrl_Person_NameOfContactcategory));

            cboContactCategory.Properties.Columns.Add(
                new LookUpColumnInfo(
                    "ContactCategoryName",
                    180,
                    ctrl_Person_SR.ctrl_Person_DescriptionOfContactcategory));

            cboContactCategory.Properties.Columns.Add(
                new LookUpColumnInfo(
                    "AdressartBez",
                    120,
                    ctrl_Person_SR.ctrl_Person_AddrssTypeOfContactcategory));

            tsmiKomSecret.Image = ImageResources.Lock;
            tsmiKomSecret.ImageAlign = ContentAlignment.MiddleRight;

            /*
             * Maximum-Länge festlegen.
             * Die Maximum-Länge muss auf dem Client gesetzt werden, damit eine Fehlermeldung angezeigt wird.
             */
            txtSuchname.MaxLength = 20;
            txtPFunktion.MaxLength = 80;
            // The function suggestions are loaded once per control instance, so a function saved
            // later by this control is not offered until a new control is created.
            txtPFunktion.AutoCompleteCustomSource.AddRange(ts_DataPersonal_C.GetPFunktion());
            txtPFunktion.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            txtPFunktion.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // The init calls below read ts_evt caches and the current user, so they are skipped in
            // the designer.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            // InitPersCom must build the columns before InitKom assigns data, and InitCboOwner
            // must fill m_editGroups before SetPers reads it.
            InitPersCom();
            InitCboOwner();
            InitContactCategory();
        }

        /// <summary>
        /// This fills the category lookup once from the basic data cache, so the list stays fixed
        /// for the control's lifetime.
        /// </summary>
        private void InitContactCategory()
        {
            // The list is sorted by address type, then name, so categories of the same address
            // type appear together.
            cboContactCategory.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.bType_ContactCategory)
                .OrderBy(c => c.Adressart)
                .ThenBy(c => c.Name)
                .ToList();
        }

        /// <summary>
        /// This builds four columns: a type lookup, the value text, a description text and an
        /// unbound image column. The value column is the one handled by ValidateCellEdit,
        /// AutoSizeColumn(2) and SetCellImage(row, 1), and gKom_CellClick compares against
        /// Columns.Count, so inserting or reordering columns changes what those handlers act on.
        /// </summary>
        private void InitPersCom()
        {
            // The type column does not accept null and completes typed input from the cached
            // communication types.
            gKom.Columns.Add(new LookupGridColumn(
                    "PersKTyp",
                    ctrl_Person_SR.Column_CommunicationName_Caption,
                    typeof(ts_DataKomTyp),
                    70,
                    new GridColumnLookupConfiguration
                    {
                        DisplayMember = "Name",
                        ColumnNames = "Name",
                        ColumnWidths = "100",
                        AllowNull = false,
                        AutoComplete = true,
                        DataSource = ts_evt.BasicCache.GetData_C<ts_DataKomTyp_C>(ts_BasicData.bType_PersKTyp)
                    })
                );

            // The value and description columns are plain strings, 150 wide each.
            gKom.Columns.Add(new GridColumn("Text", ctrl_Person_SR.Column_CommunicationValue_Caption, typeof(string), 150));
            gKom.Columns.Add(new GridColumn("Description", ctrl_Person_SR.Column_CommunicationNote_Caption, typeof(string), 150));

            // Imagecolumn
            gKom.Columns.Add(new UnboundImageGridColumn
                                 {
                                     AllowEditing = false,
                                     Caption = string.Empty,
                                     Name = "#Image#",
                                     DataType = typeof(object),
                                     GetImageFromDataDelegate = GetCommunicationImageIndex,
                                     ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.RightCenter,
                                     ImageMap = GetCommunicationImageMap(),
                                     Width = 20
                                 });

            // This overrides the designer's false setting once all columns exist, so the last
            // column takes the remaining width.
            gKom.ExtendLastColumn = true;
        }

        private static IDictionary GetCommunicationImageMap()
        {
            // Keys 0 and 2–7 match the values returned by GetCommunicationImageMapKey, and 0 means
            // no image.
            return new Dictionary<int, Image>
                       {
                           { 0, null },
                           { 1, ImageResources.Lock },
                           { 2, ImageResources.Phone },
                           { 3, ImageResources.SmartPhone },
                           { 4, ImageResources.Fax },
                           { 5, ImageResources.NewMessage },
                           { 6, ImageResources.WebGlobe },
                           { 7, ImageResources.NewDocument }
                       };
        }

        /// <summary>
        /// A null entry, a missing type or an unlisted type gives 0, which means no image.
        /// </summary>
        private int GetCommunicationImageMapKey(ts_DataKom communicationData)
        {
            // A null entry gives 0, which means no image.
            if (communicationData == null)
            {
                return 0;
            }

            // An entry without a type also falls through to 0.
            if (communicationData.PersKTyp != null)
            {
                // Both phone types share key 2. For example, a Telephone_Business entry gets the
                // phone image, while a KTyp not listed here gets 0.
                switch (communicationData.PersKTyp.KTyp)
                {
                    case ts_DataKomTyp.KomTyp.Telephone:
                    case ts_DataKomTyp.KomTyp.Telephone_Business:
                        return 2;
                    case ts_DataKomTyp.KomTyp.Cellular_Business:
                        return 3;
                    case ts_DataKomTyp.KomTyp.Fax_Business:
                        return 4;
                    case ts_DataKomTyp.KomTyp.Email_Business:
                        return 5;
                    case ts_DataKomTyp.KomTyp.HomepageBusiness:
                        return 6;
                    case ts_DataKomTyp.KomTyp.Anderer:
                        return 7;
                }
            }

            return 0;
        }

        /// <summary>
        /// This adapts to the grid's object delegate; anything other than a ts_DataKom yields 0.
        /// </summary>
        private object GetCommunicationImageIndex(object communicationData)
        {
            return GetCommunicationImageMapKey(communicationData as ts_DataKom);
        }

        /// <summary>
        /// This runs once in the constructor, so the owner choices reflect the current user's
        /// groups at that moment. The lookup has no header and one Name column.
        /// </summary>
        private void InitCboOwner()
        {
            cboOwnerGroup.LookUpEditControl.Properties.ShowHeader = false;
            cboOwnerGroup.LookUpEditControl.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            // These are the groups the current user may write to in the module area, and they are
            // the only choices offered as owner.
            m_editGroups = ts_evt.Security.User.UserGroups.Where(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.modul && n.Schreiben == GroupRight.allowed)
                .Select(n => n.Gruppe)
                .ToList();
        }

        /// <summary>
        /// These attributes keep the designer from showing Person or writing it into
        /// InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ts_DataPersonal Person
        {
            get
            {
                return m_person;
            }

            set
            {
                // Every assignment, even of the same contact, runs the whole SetPers again and
                // reloads the grid and the child controls.
                SetPers(value);
            }
        }

        /// <summary>
        /// This disables print, remove, save, undo and export. tsAddItem keeps the state the
        /// constructor gave it, so adding stays possible without a contact.
        /// </summary>
        private void ResetToolstrip()
        {
            tsPrintItem.Enabled = false;
            tsRemoveItem.Enabled = false;
            tsSaveItem.Enabled = false;
            tsUndoItem.Enabled = false;
            tsmiExport.Enabled = false;
        }

        /// <summary>
        /// A null contact disables all editing and the toolbar and binds nothing.
        /// </summary>
        private void SetPers([CanBeNull]ts_DataPersonal person)
        {
            // The field is stored before the null check, so Person returns null once it has been
            // cleared.
            m_person = person;
            if (m_person == null)
            {
                EnableControls(false);
                txtBem.Enabled = false;
                ResetToolstrip();
                return;
            }

            // EnableControls(true) turns on the category, the active switch, module visibility,
            // the memo and the name link without conditions. The lines after it then narrow these
            // again by lock state and permissions, so they must stay after this call.
            EnableControls(true);
            // Locking also disables the category, the active/inactive switch and the module
            // visibility.
            cboContactCategory.Enabled = !m_person.IsLocked;
            tsddbAlt.Enabled = !m_person.IsLocked;
            tsddbShowinModul.Enabled = !m_person.IsLocked;
            tsPrintItem.Enabled = true;
            // The contact number is formatted into the resource text shown at the right of the
            // toolbar.
            tsPersIdItem.Text = string.Format(ctrl_PersStamm_SR.PersonalId, m_person.PersNr);
            // Save and undo follow the same write permission as delete.
            tsRemoveItem.Enabled = m_person.Permission >= SQLRight.Schreiben;
            tsSaveItem.Enabled = tsRemoveItem.Enabled;
            tsUndoItem.Enabled = tsRemoveItem.Enabled;
            // Notes are only editable with write permission on both the contact and the detail
            // data.
            txtBem.Enabled = m_person.Permission >= SQLRight.Schreiben && ts_DataPersDetail_C.GetPermission() >= SQLRight.Schreiben;
            // txtBem can stay enabled yet read-only when only the detail permission is missing.
            txtBem.ReadOnly = m_person.Permission < SQLRight.Schreiben;

            // BindingsourceSettings

            bsPerson.Clear();
            // The old item is cleared first, so Current is always the shown contact.
            bsPerson.Add(m_person);
            bsPersonDetails.Clear();
            // Without PersDetails the detail source stays empty and the memo box is unbound from
            // any object.
            if (m_person.PersDetails != null)
            {
                bsPersonDetails.Add(m_person.PersDetails);
            }

            // The grid's add, edit and delete rights and the name dialog link all follow the
            // contact service's write protection for communication data.
            var kommunikationDatenErlaubt = !m_contactService.Value.IsKomDataWriteprotected(m_person);
            gKom.AllowDelete = kommunikationDatenErlaubt;
            gKom.AllowEditing = kommunikationDatenErlaubt;
            gKom.AllowAddNew = kommunikationDatenErlaubt;
            // This overrides the name link enabled by EnableControls(true), so the name dialog
            // follows the same write protection as the grid.
            lblName.Enabled = kommunikationDatenErlaubt;

            // Die Farbe des Feldes zur Namensanzeige müssen je nach gesperrt/nicht gesperrt unterschiedlich coloriert werden.
            if (m_person.IsLocked)
            {
                // txtName is read-only from the designer, so this color is its only cue that the
                // contact is locked.
                txtName.BackColor = SystemColors.Control;
            }
            else
            {
                txtName.BackColor = Color.White;
            }

            //Darstellung Name
            SetName();

            // Adressen
            ctrl_Adressen1.Person = m_person;

            // Kommunikation
            InitKom();

            // Weitere erweiterte Personaldaten
            if (m_person.Permission > SQLRight.Lesen)
            {
                // With Lesen or lower, the additional data control is not given this contact.
                this.ctrl_PersZusatzDaten.Person = m_person;
            }

            ctrlSecondaryContact1.Person = m_person;
            ctrlNotes1.Person = m_person;

            // The status strip is filled after the bindings, from the contact's modification data,
            // permission groups, inactive flag and module bits.
            InitStatusleiste();

            // NullText carries the current owner's name so it is shown even when the data source
            // is null.
            cboOwnerGroup.LookUpEditControl.Properties.NullText = m_person.BesitzerGruppe.Name;
            // For example, if the user may write to groups A and B: an owner of B offers A and B
            // as choices, while an owner of C leaves the data source null and only C's name is
            // shown.
            cboOwnerGroup.LookUpEditControl.Properties.NullValuePromptShowForEmptyValue = true;
            // The lookup only lists the writable groups when the current owner is one of them.
            // Otherwise the data source is null and only the NullText (the owner's name) is shown,
            // so the owner cannot be changed.
            cboOwnerGroup.LookUpEditControl.Properties.DataSource = m_editGroups.Contains(m_person.BesitzerGruppe)
                                                                        ? m_editGroups
                                                                        : null;
        }

        /// <summary>
        /// txtName is not data-bound, so its text is set here from the contact's ToString with the
        /// format "NCV". This runs after binding, after the name dialog and after a category
        /// change.
        /// </summary>
        private void SetName()
        {
            txtName.Text = m_person.ToString("NCV");
        }

        /// <summary>
        /// Initialisiert die Kommunikationsdaten innerhalb des ctrlDataClassGrid.
        /// </summary>
        private void InitKom()
        {
            // This is called from SetPers, RejectChanges and the details dialog, and only the
            // SetPers call has already checked for null.
            if (m_person == null)
            {
                return;
            }

            // At read permission or lower, the grid shows an empty list instead of the entries.
            if (m_person.Permission <= SQLRight.Lesen)
            {
                // A new empty list replaces the rows of any previously shown contact.
                gKom.DataSource = new List<ts_DataKom>();
                return;
            }

            // The data access object is created on the first load and reused for every later
            // contact.
            if (m_kcDal == null)
            {
                // The connection and -1 are passed as they stand. The same object then serves
                // every later contact.
                m_kcDal = new ts_DataKom_C(ts_evt.aktConnection, -1);
            }

            // The grid gets this object only once, because m_kcDal is never replaced afterwards.
            if (gKom.DALObject == null)
            {
                gKom.DALObject = m_kcDal;
            }

            // The entries come from the data access object for this contact and are wrapped in a
            // SortableBindingList, because the grid has AllowSorting set.
            IList<ts_DataKom> communicationData = m_kcDal.GetDataKomWithDefaults(m_person);
            gKom.DataSource = new SortableBindingList<ts_DataKom>(communicationData);

            // This runs after the data source is assigned, when the rows exist, and marks secret
            // entries with the lock image.
            for (int row = 0; row < gKom.NumRows; row++)
            {
                // Rows that do not hold a ts_DataKom are skipped.
                var data = gKom[row] as ts_DataKom;
                if (data == null)
                {
                    continue;
                }

                // The lock image goes into column 1 of the row. The column count check keeps the
                // call off a grid whose columns have not been built.
                if (data.IsSecret && gKom.Columns.Count > 2)
                {
                    gKom.SetCellImage(row, 1, ImageResources.Lock);
                }
            }

            // Column 2 is fitted to its content here and again on every resize of the grid.
            gKom.AutoSizeColumn(2);
        }

        /// <summary>
        /// Undo reverts the contact, its detail bindings, the addresses, the communication grid and
        /// the additional data. A null contact does nothing.
        /// </summary>
        public void RejectChanges()
        {
            if (m_person == null)
            {
                return;
            }

            // The person is reverted first, then the binding sources are reset so the bound
            // controls reread the reverted values (ResetBindings: under Mono, ResetCurrentItem
            // leaves the text boxes as they are); the grids are bound again to the person's
            // entries, from which the new ones are dropped.
            m_person.RejectChanges();
            // The detail source is reset before the person source, and both are reset after
            // m_person.RejectChanges, so the controls read the reverted values.
            bsPersonDetails.ResetBindings(false);
            bsPerson.ResetBindings(false);
            // The address control reverts its own data.
            ctrl_Adressen1.RejectChanges();
            InitKom();
            this.ctrl_PersZusatzDaten.Person = m_person;
        }

        public void Save()
        {
            if (m_person == null)
            {
                return;
            }

            // The additional data is saved first. EndEdit then pushes pending text-box edits into
            // the bound objects, and the grid stores its unsaved rows. Only after all this does
            // IsDirty reflect every change; checking it earlier would miss the last edit.
            this.ctrl_PersZusatzDaten.Save();
            bsPerson.EndEdit();
            bsPersonDetails.EndEdit();
            gKom.TrySaveUnsavedData();
            // errorMsg is read only when Save returns false.
            string errorMsg;
            // An unchanged contact is not saved at all, so no error can be shown in that case.
            if (m_person.IsDirty)
            {
                if (!m_person.Save(out errorMsg))
                {
                    m_messageService.ShowError(errorMsg);
                }
            }
        }

        #region Implementierung Interface IPersonControl

        /// <summary>
        /// The setter passes the container to the additional data, notes and secondary contact
        /// controls. ctrl_Adressen1 keeps the null that the designer set.
        /// </summary>
        public IPersonControl ParentContainer
        {
            get
            {
                return m_parentContainer;
            }

            set
            {
                m_parentContainer = value;
                this.ctrl_PersZusatzDaten.ParentContainer = m_parentContainer;
                ctrlNotes1.ParentContainer = m_parentContainer;
                ctrlSecondaryContact1.ParentContainer = m_parentContainer;
            }
        }

        public string Caption
        {
            // The tab caption comes from resources and does not depend on the shown contact.
            get { return ctrl_PersStamm_SR.Control_Caption; }
        }

        /// <summary>
        /// Sort is fixed at 0 and HasReadPermission at true, whatever contact is shown.
        /// </summary>
        public int Sort
        {
            get { return 0; }
        }

        public bool HasReadPermission
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// Both the split button's ButtonClick and tsmiAddNew lead here. The view service is
        /// resolved on each click.
        /// </summary>
        private void tsAddItem_Click(object sender, System.EventArgs e)
        {
            IContactViewService contactViewService = Dependency.Resolve<IContactViewService>();

            var parameter = new AddContactParameter();

            if (m_person != null)
            {
                // A new contact defaults to the category of the contact shown now, or to none when
                // nothing is shown.
                parameter.DefaultContactCategory = m_person.ContactCategory;
            }

            // A null result leaves the current contact in place.
            var addResult = contactViewService.AddContact(parameter);
            if (addResult != null)
            {
                // The Person setter shows the new contact through SetPers before the host is told.
                Person = addResult.Person;

                OnCurrentChanged();
            }
        }

        /// <summary>
        /// The contact is deleted only after a Yes to a question that names its full name. Any
        /// other answer does nothing.
        /// </summary>
        private void tsRemoveItem_Click(object sender, EventArgs e)
        {
            if (m_person != null)
            {
                if (m_messageService.AskYesNoQuestion(string.Format(frmPersDetail_SR.DeleteContactConfirmation_Message, m_person.Fullname)) == MessageServiceResult.Yes)
                {
                    try
                    {
                        // A refused delete shows information, a DeleteFailedException shows a
                        // warning with its message, and any other exception shows an error.
                        if (!m_person.Delete())
                        {
                            m_messageService.ShowInformation(frmPersDetail_SR.DeleteContactDenied_Message);
                        }
                        else
                        {
                            // Clearing goes through SetPers, which disables the editors and the
                            // toolbar.
                            Person = null;
                            EnableControls(false);
                        }
                    }
                    catch (DeleteFailedException exc)
                    {
                        // The resource text comes first and the exception's own message follows on
                        // a new line.
                        m_messageService.ShowWarning(Resources.ctrl_PersStamm_DeleteContactFailed + Environment.NewLine + exc.Message);
                    }
                    catch (Exception ex)
                    {
                        m_messageService.ShowError(frmPersDetail_SR.DeleteContactFailed_Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// This covers the editors, the child controls and the status strip buttons. The grid,
        /// tsAddItem and the save, undo, remove and print buttons are not touched here.
        /// </summary>
        private void EnableControls(bool enable)
        {
            cboContactCategory.Enabled = enable;
            txtPFunktion.Enabled = enable;
            txtSuchname.Enabled = enable;
            txtSalutation.Enabled = enable;
            ctrl_Adressen1.Enabled = enable;
            lblName.Enabled = enable;
            this.ctrl_PersZusatzDaten.Enabled = enable;
            ctrlSecondaryContact1.Enabled = enable;
            ctrlNotes1.Enabled = enable;
            txtBem.Enabled = enable;
            cboOwnerGroup.Enabled = enable;
            cmdPermission.Enabled = enable;
            tsddbAlt.Enabled = enable;
            tsddbShowinModul.Enabled = enable;
            tsmiExport.Enabled = enable;
        }

        /// <summary>
        /// This is raised only through OnCurrentChanged, when the control itself has switched to an
        /// added or imported contact.
        /// </summary>
        public event EventHandler CurrentChanged;

        private void tsSaveItem_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void tsUndoItem_Click(object sender, EventArgs e)
        {
            RejectChanges();
        }

        /// <summary>
        /// The tab icon is fixed.
        /// </summary>
        public Image Image
        {
            get { return ImageResources.PersonsRegister; }
        }

        /// <summary>
        /// Initialisiert die Anzeige der Statusinformationen in der Statusleiste
        /// </summary>
        private void InitStatusleiste()
        {
            // This flag must stay set until SetShowInModul has finished, so the CheckState changes
            // made during loading are not treated as user edits.
            m_initializing = true;

            // tsslUserModified receives the date and tsslLastModified the user name.
            tsslUserModified.Text = string.Format(frmPersDetail_SR.LastModifiedOn, m_person.LastModified.ToShortDateString());
            tsslLastModified.Text = string.Format(frmPersDetail_SR.LastModifiedBy, m_person.UserNameModified);

            // Anzeige: PublicImage oder PrivateImage im Button "öffentlich/Privat"
            SetLookImage();
            // The inactive flag chooses which menu item's face the tsddbAlt button copies.
            SetInactiveImage(m_person.IsInactive);
            SetShowInModul();
            // The flag is cleared only after all CheckState changes, so user toggles are handled
            // again from here on.
            m_initializing = false;
        }

        /// <summary>
        /// For example, with value true the button shows tsmiAlt's text and image; with false it
        /// shows tsmiAktiv's.
        /// </summary>
        private void SetInactiveImage(bool value)
        {
            if (value)
            {
                tsddbAlt.Text = tsmiAlt.Text;
                tsddbAlt.Image = tsmiAlt.Image;
            }
            else
            {
                tsddbAlt.Text = tsmiAktiv.Text;
                tsddbAlt.Image = tsmiAktiv.Image;
            }
        }

        /// <summary>
        /// The button face is updated first and the contact afterwards. Nothing is saved here.
        /// </summary>
        private void tsmiAktiv_Click(object sender, EventArgs e)
        {
            SetInactiveImage(false);
            m_person.IsInactive = false;
        }

        private void tsmiAlt_Click(object sender, EventArgs e)
        {
            SetInactiveImage(true);
            m_person.IsInactive = true;
        }

        /// <summary>
        /// This is called only from InitStatusleiste, while m_initializing is set.
        /// </summary>
        private void SetShowInModul()
        {
            foreach (ToolStripMenuItem tsItem in tsddbShowinModul.DropDown.Items)
            {
                // This is a flag test on the item's Tag bit. With ShowInModul 19 and Tag "2", 19 &
                // 2 == 2, so the item is checked. With Tag "4", 19 & 4 == 0, so it is unchecked.
                if ((m_person.ShowInModul & (ts_Module)Convert.ToInt32(tsItem.Tag)) == (ts_Module)Convert.ToInt32(tsItem.Tag))
                {
                    tsItem.CheckState = CheckState.Checked;
                }
                else
                {
                    tsItem.CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// This handler is attached to every module item's CheckStateChanged and to the dropdown's
        /// DropDownClosed. So ShowInModul is recomputed on each toggle and once more when the menu
        /// closes.
        /// </summary>
        private void ShowInModul_CheckedChange(object sender, EventArgs e)
        {
            // SetShowInModul sets CheckState on every item, which raises CheckStateChanged.
            // Without this guard, loading a contact would write a recomputed ShowInModul back into
            // it.
            if (m_initializing)
            {
                return;
            }

            // Each checked item's Tag is a distinct bit (1, 2, 4, 8, 16, 32), so summing the Tags
            // gives the same result as OR-ing them. For example, Dispo (1), Orchester (2) and Chor
            // (16) checked give 19. A new menu item needs a Tag that is an unused power of two, or
            // the sum will carry into another module's bit.
            var sum = tsddbShowinModul.DropDown.Items.Cast<ToolStripMenuItem>().Where(item => item.CheckState == CheckState.Checked).Sum(item => Convert.ToInt32(item.Tag));
            m_person.ShowInModul = (ts_Module)sum;
        }

        private void SetLookImage()
        {
            // This is true when none of the permission groups is the public group, and in that
            // case the button shows the private state.
            bool publicentry = m_person.PermissionGroups.FirstOrDefault(n => n.ModulGroup == ts_DataGroup_C.PublicGroup) == null;
            if (publicentry)
            {
                cmdPermission.Image = null;
                cmdPermission.Text = Resources.frmPersDetail_ContactdataPrivate;
            }
            else
            {
                cmdPermission.Image = ImageResources.Share;
                cmdPermission.Text = Resources.frmPersDetail_ContactdataPublic;
            }
        }

        /// <summary>
        /// InitPop runs only while m_personPermissionGroup is null, so the Closed handler is
        /// attached once.
        /// </summary>
        private void InitPop()
        {
            m_personPermissionGroup = new ctrlPersonPermissionGroup();
            m_popupPersonPermissionGroup = new Popup(m_personPermissionGroup);
            m_popupPersonPermissionGroup.Closed += Popup_Closed;
        }

        /// <summary>
        /// Every close, however it is triggered, saves the permission groups and refreshes the
        /// private/public button.
        /// </summary>
        private void Popup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            m_popupIsOpen = false;
            // The popup control saves the groups of the contact it was last given, and
            // SetLookImage then reads the saved groups.
            m_personPermissionGroup.Save();
            SetLookImage();
        }

        private void cmdPermission_Click(object sender, EventArgs e)
        {
            // The popup and its control are created on the first click and reused afterwards.
            if (m_personPermissionGroup == null)
            {
                InitPop();
            }

            // A second click while the popup is open closes it. Popup_Closed then clears the flag
            // and saves.
            if (m_popupIsOpen)
            {
                m_popupPersonPermissionGroup.Close();
                return;
            }

            // The reused popup control is given the current contact on every open, so it edits the
            // contact shown now.
            m_personPermissionGroup.Person = m_person;
            // This takes the button's top-left corner in screen coordinates, because Show expects
            // a screen point.
            Point p = statusStrip1.PointToScreen(cmdPermission.Bounds.Location);
            // The popup opens above the status strip button. With the button at screen Y 900 and a
            // popup height of 200, it is shown at Y 700.
            p.Y = p.Y - m_personPermissionGroup.Bounds.Height;
            m_popupIsOpen = true;
            m_popupPersonPermissionGroup.Show(p);
        }

        /// <summary>
        /// The template selection dialog gets the contact and its first address and is shown
        /// modally.
        /// </summary>
        private void tsPrintItem_Click(object sender, EventArgs e)
        {
            // The first address is passed, or null when the contact has none.
            var dlg = new frmVorlagenAuswahl(m_person.Adressen.Count > 0 ? m_person.Adressen[0] : null, m_person);
            dlg.ShowDialog();
            return;
        }

        private void ctrl_PersStamm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help topic is named after the control's Name. With the designer's Name it opens
            // "ctrl_PersStamm.htm" in "jalbeno.chm".
            Help.ShowHelp(this, "jalbeno.chm", Name + ".htm");
        }

        private void tsmiExportCard_Click(object sender, EventArgs e)
        {
            // Without a shown contact, nothing is exported.
            ts_DataPersonal person = Person;
            if (person == null)
            {
                return;
            }

            // Position is reset to 0 so the mailer reads the vCard from its start. The third
            // argument is false here; tsmiSendWithDetails passes true.
            var stream = new MemoryStream();
            m_contactService.Value.WriteVCardToStream(person, stream, false);
            stream.Position = 0;
            // Recipients, subject and body are empty, and the vCard is attached as
            // "<contact>.vcf".
            m_mailerService.Value.SendMailTo(new string[0], new string[0], new string[0], string.Empty, string.Empty, new[] { new AttachmentInfo { Stream = stream, ContentId = "1", DisplayName = string.Format("{0}.vcf", person.ToString("c")) } }, false);
        }

        /// <summary>
        /// The view service handles the export with details itself. The true argument asks for the
        /// detailed form.
        /// </summary>
        private void tsmiExportWithDetails_Click(object sender, EventArgs e)
        {
            ts_DataPersonal person = Person;
            if (person == null)
            {
                return;
            }

            m_contactViewService.Value.ExportContactAsVCard(person, true);
        }

        /// <summary>
        /// A null result leaves the shown contact unchanged and raises no event.
        /// </summary>
        private void tsmiImportVCard_Click(object sender, EventArgs e)
        {
            ts_DataPersonal person = m_contactViewService.Value.ImportContactFromVCard();
            if (person == null)
            {
                return;
            }

            Person = person;
            OnCurrentChanged();
        }

        /// <summary>
        /// This is raised after adding or importing a contact, not after deleting one.
        /// </summary>
        private void OnCurrentChanged()
        {
            if (CurrentChanged != null)
            {
                CurrentChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// This follows the same steps as tsmiExportCard_Click, except that WriteVCardToStream
        /// receives true.
        /// </summary>
        private void tsmiSendWithDetails_Click(object sender, EventArgs e)
        {
            ts_DataPersonal person = Person;
            if (person == null)
            {
                return;
            }

            var stream = new MemoryStream();
            m_contactService.Value.WriteVCardToStream(person, stream, true);
            stream.Position = 0;
            m_mailerService.Value.SendMailTo(new string[0], new string[0], new string[0], string.Empty, string.Empty, new[] { new AttachmentInfo { Stream = stream, ContentId = "1", DisplayName = string.Format("{0}.vcf", person.ToString("c")) } }, false);
        }

        private void gKom_ValidateCellEdit(object sender, ValidateCellEditEventArgs e)
        {
            // Only edits in column 2 are validated; every other column passes unchanged.
            if (e.Col != 2)
            {
                return;
            }

            // Only a TextBox editor is checked.
            var textBox = e.Editor as TextBox;
            // A blank value is accepted without checking the type.
            if (textBox == null || textBox.Text.Trim() == string.Empty)
            {
                return;
            }

            // The trimmed text is written back before any type check, so stored values never keep
            // leading or trailing blanks.
            textBox.Text = textBox.Text.Trim();

            // prüfen, ob die Texteingabe syntaktisch korrekt ist:
            var data = gKom.SelectedData as ts_DataKom;
            // An entry without a type is accepted unchecked.
            if (data == null || data.PersKTyp == null)
            {
                return;
            }

            // Only business email and homepage values are checked, and any other type accepts any
            // text. For email, "A ; B;" splits into "A" and " B", is trimmed and is written back
            // as "A;B".
            switch (data.PersKTyp.KTyp)
            {
                case ts_DataKomTyp.KomTyp.Email_Business:
                    var splitted = textBox.Text.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    var addresses = splitted.Select(p => p.Trim());
                    if (!addresses.All(ts_String.IsEmail))
                    {
                        e.Cancel = true;
                        m_messageService.ShowError(string.Format(ctrl_Person_SR.InvalidEmail_Message, textBox.Text));
                    }

                    // The rejoin also runs when validation was cancelled.
                    textBox.Text = addresses.JoinToString(";", p => p);
                    break;
                case ts_DataKomTyp.KomTyp.HomepageBusiness:
                    if (!ts_String.IsUrl(textBox.Text))
                    {
                        e.Cancel = true;
                        m_messageService.ShowError(string.Format(ctrl_Person_SR.InvalidUrl_Message, textBox.Text));
                    }

                    break;
            }
        }

        private void lblName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenNameDialog();
        }

        /// <summary>
        /// The name link and a double-click on txtName both lead here. The dialog receives the
        /// message service and the shown contact.
        /// </summary>
        private void OpenNameDialog()
        {
            var dlg = new ContactNameDialog(m_messageService, m_person);
            dlg.ShowDialog();
            // The name is refreshed whatever the dialog returns.
            SetName();
        }

        private void txt_Suchname_Validating(object sender, CancelEventArgs e)
        {
            // An empty search name is never checked for duplicates.
            if (txtSuchname.Text.Length == 0)
            {
                // kein Suchbegriff eingegeben - alles OK
                return;
            }

            // NoPersId excludes the current contact, so its own stored search name never counts as
            // a duplicate.
            ts_DataPersonal_C pers_c = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { NoPersId = m_person.PersNr, IgnoreSpecialChar = true, Searchname = txtSuchname.Text });
            // This counts the other contacts whose search name matches the filter.
            int count = pers_c.Count;
            if (count > 0)
            {
                MessageServiceResult result = m_messageService.AskYesNoQuestion(string.Format(ctrl_Person_SR.SearchnameAlreadyExists_Message, txtSuchname.Text), ctrl_Person_SR.SearchnameAlreadyExists_Caption);
                if (result == MessageServiceResult.Yes)
                {
                    // Answering Yes replaces the last two characters with the match count. With
                    // "MUELLERHA" and a count of 3, the result is "MUELLER3".
                    txtSuchname.Text = txtSuchname.Text.Substring(0, Math.Max(0, txtSuchname.Text.Length - 2)) + count;
                }
                else
                {
                    // Cancelling the validation keeps the focus in the search name field until the
                    // text is changed or accepted.
                    e.Cancel = true;
                }
            }
        }

        #region ctxKom

        private void tsmiKomSecret_Click(object sender, EventArgs e)
        {
            var data = gKom.SelectedData as ts_DataKom;
            if (data == null)
            {
                return;
            }

            // With CheckOnClick, Checked has already been toggled when Click fires, so it holds
            // the new state.
            data.IsSecret = tsmiKomSecret.Checked;
            // The lock image goes to column 1 of the current row, the same cell InitKom uses.
            gKom.SetCellImage(gKom.CurrentRowIndex, 1, data.IsSecret ? ImageResources.Lock : null);
        }

        /// <summary>
        /// ctxKom_Opening has already disabled this item for write-protected entries.
        /// </summary>
        private void tsmiKomDelete_Click(object sender, EventArgs e)
        {
            gKom.DeleteCurrent();
        }

        private void tsmiKomDetails_Click(object sender, EventArgs e)
        {
            var data = gKom.SelectedData as ts_DataKom;
            if (data != null)
            {
                // The dialog receives the selected entry itself.
                var dlg = new CommunicationEditDialog { CommunicationEntry = data };
                var dialogResult = dlg.ShowDialog();

                // Yes reloads all entries from scratch, OK only rereads the grid, and any other
                // result changes nothing.
                if (dialogResult == DialogResult.Yes)
                {
                    // The cached entries are cleared before InitKom rebuilds the grid.
                    m_person.ComEntries = null;
                    InitKom();
                }
                else if (dialogResult == DialogResult.OK)
                {
                    gKom.RereadDataFromDatasource();
                }
            }
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            var data = gKom.SelectedData as ts_DataKom;
            if (data != null)
            {
                // Only the entry's Eintrag text goes to the clipboard. With SetDataObject called
                // without the copy flag, it is not kept after the application exits.
                Clipboard.SetDataObject(data.Eintrag);
            }
        }

        #endregion ctxKom

        private void cboContactCategory_EditValueChanged(object sender, EventArgs e)
        {
            // Only a selected ts_DataContactCategory refreshes the name display.
            if (cboContactCategory.EditValue == null)
            {
                return;
            }

            var selectedEntry = cboContactCategory.EditValue as ts_DataContactCategory;

            if (selectedEntry == null)
            {
                return;
            }

            SetName();
        }

        private void ctxKom_Opening(object sender, CancelEventArgs e)
        {
            var data = gKom.SelectedData as ts_DataKom;
            if (data == null)
            {
                return;
            }

            // A write-protected entry disables details, delete and secret. The secret item
            // additionally needs HasPermissionForSecret, and it shows the entry's current IsSecret
            // state either way.
            tsmiKomDetails.Enabled = !m_contactService.Value.IsKomDataEntryWriteprotected(data);
            tsmiKomDelete.Enabled = tsmiKomDetails.Enabled;
            tsmiKomSecret.Enabled = tsmiKomDetails.Enabled;
            tsmiKomSecret.Checked = data.IsSecret;
            tsmiKomSecret.Enabled = tsmiKomSecret.Enabled && data.HasPermissionForSecret();
        }

        /// <summary>
        /// A click acts only when CurrentColumnIndex equals Columns.Count. Then an entry with a
        /// type is passed, together with the contact, to Verbinden.Auto.
        /// </summary>
        private void gKom_CellClick(object sender, EventArgs e)
        {
            if (gKom.CurrentColumnIndex == gKom.Columns.Count)
            {
                var data = gKom.SelectedData as ts_DataKom;
                if (data != null && data.PersKTyp != null)
                {
                    Verbinden.Auto(data, m_person);
                }
            }
        }

        /// <summary>
        /// This keeps column 2 fitted after the grid changes size.
        /// </summary>
        private void gKom_Resize(object sender, EventArgs e)
        {
            gKom.AutoSizeColumn(2);
        }

        private void gKom_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The new entry comes from the data access object created in InitKom and is tied to
            // the shown contact through PersNr.
            ts_DataKom data = m_kcDal.GetNew();
            data.PersNr = m_person.PersNr;
            data.Sort = 99;
            // IsDirty is reset after PersNr and Sort are assigned, so these defaults alone leave
            // the new entry clean.
            data.IsDirty = false;
            e.NewObject = data;
            // The new entry is also added to the person's entry list, not only to the grid.
            m_person.ComEntries.Add(data);
        }

        private void txtName_DoubleClick(object sender, EventArgs e)
        {
            OpenNameDialog();
        }

        /// <summary>
        /// components releases the tooltip, the context menu and both binding sources, and
        /// base.Dispose releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// The upper panel of scHorizontal holds the toolbar and scVertical, and the lower panel
        /// holds the notes. The left side of scVertical holds the name, search name, function,
        /// salutation, category, addresses and communication grid, and the right side holds the
        /// additional data, secondary contacts and memo. The status strip holds the owner, modules,
        /// sharing, modification and active items. The module items' Tags are Dispo 1, Orchester 2,
        /// Perso 4, Kontakt 8, Chor 16 and Ballett 32, and this is also where every event handler
        /// above is wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_PersStamm));
            this.tipZuordnung = new System.Windows.Forms.ToolTip(this.components);
            this.scHorizontal = new System.Windows.Forms.SplitContainer();
            this.scVertical = new System.Windows.Forms.SplitContainer();
            this.gKom = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            this.lblTel_Kontakt = new System.Windows.Forms.Label();
            this.ctrl_Adressen1 = new ctrl_Adressen();
            this.lblName = new System.Windows.Forms.LinkLabel();
            this.lblSalutation = new System.Windows.Forms.Label();
            this.txtSalutation = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtSuchname = new System.Windows.Forms.TextBox();
            this.txtPFunktion = new System.Windows.Forms.TextBox();
            this.lblSuchname = new System.Windows.Forms.Label();
            this.lblFunktion = new System.Windows.Forms.Label();
            this.cboContactCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBereich = new System.Windows.Forms.Label();
            this.ctrl_PersZusatzDaten = new ctrl_PersZusatzDaten();
            this.ctrlSecondaryContact1 = new ctrlSecondaryContact();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBem = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsAddItem = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmiImportVCard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSaveItem = new System.Windows.Forms.ToolStripButton();
            this.tsUndoItem = new System.Windows.Forms.ToolStripButton();
            this.tsRemoveItem = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPrintItem = new System.Windows.Forms.ToolStripButton();
            this.tsPersIdItem = new System.Windows.Forms.ToolStripLabel();
            this.tsmiExport = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiExportCard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSendWithDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExportWithDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.ctrlNotes1 = new ctrlNotes();
            this.ctxKom = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiKomSecret = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKomDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiKomDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.bsPerson = new System.Windows.Forms.BindingSource(this.components);
            this.bsPersonDetails = new System.Windows.Forms.BindingSource(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslBesitzer = new System.Windows.Forms.ToolStripStatusLabel();
            this.cboOwnerGroup = new Jalbeno.Framework.Forms.Controls.LookUpEditToolStripItem();
            this.tsddbShowinModul = new System.Windows.Forms.ToolStripDropDownButton();
            this.theadispoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.theapersoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.theakontaktToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.theaorchesterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.theachorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.theaballettToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdPermission = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslUserModified = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslLastModified = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsddbAlt = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAktiv = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAlt = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.scHorizontal)).BeginInit();
            this.scHorizontal.Panel1.SuspendLayout();
            this.scHorizontal.Panel2.SuspendLayout();
            this.scHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scVertical)).BeginInit();
            this.scVertical.Panel1.SuspendLayout();
            this.scVertical.Panel2.SuspendLayout();
            this.scVertical.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gKom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContactCategory.Properties)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.ctxKom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPersonDetails)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tipZuordnung
            // 
            this.tipZuordnung.IsBalloon = true;
            this.tipZuordnung.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.tipZuordnung.ToolTipTitle = "abs";
            // 
            // scHorizontal
            // 
            resources.ApplyResources(this.scHorizontal, "scHorizontal");
            this.scHorizontal.Name = "scHorizontal";
            // 
            // scHorizontal.Panel1
            // 
            this.scHorizontal.Panel1.Controls.Add(this.scVertical);
            this.scHorizontal.Panel1.Controls.Add(this.toolStrip1);
            // 
            // scHorizontal.Panel2
            // 
            this.scHorizontal.Panel2.Controls.Add(this.ctrlNotes1);
            // 
            // scVertical
            // 
            resources.ApplyResources(this.scVertical, "scVertical");
            this.scVertical.Name = "scVertical";
            // 
            // scVertical.Panel1
            // 
            this.scVertical.Panel1.Controls.Add(this.gKom);
            this.scVertical.Panel1.Controls.Add(this.lblTel_Kontakt);
            this.scVertical.Panel1.Controls.Add(this.ctrl_Adressen1);
            this.scVertical.Panel1.Controls.Add(this.lblName);
            this.scVertical.Panel1.Controls.Add(this.lblSalutation);
            this.scVertical.Panel1.Controls.Add(this.txtSalutation);
            this.scVertical.Panel1.Controls.Add(this.txtName);
            this.scVertical.Panel1.Controls.Add(this.txtSuchname);
            this.scVertical.Panel1.Controls.Add(this.txtPFunktion);
            this.scVertical.Panel1.Controls.Add(this.lblSuchname);
            this.scVertical.Panel1.Controls.Add(this.lblFunktion);
            this.scVertical.Panel1.Controls.Add(this.cboContactCategory);
            this.scVertical.Panel1.Controls.Add(this.lblBereich);
            // 
            // scVertical.Panel2
            // 
            this.scVertical.Panel2.Controls.Add(this.ctrl_PersZusatzDaten);
            this.scVertical.Panel2.Controls.Add(this.ctrlSecondaryContact1);
            this.scVertical.Panel2.Controls.Add(this.label1);
            this.scVertical.Panel2.Controls.Add(this.txtBem);
            this.scVertical.Panel2.Controls.Add(this.label4);
            // 
            // gKom
            // 
            this.gKom.AllowDelete = true;
            this.gKom.AllowFiltering = false;
            this.gKom.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.gKom.AllowSorting = true;
            resources.ApplyResources(this.gKom, "gKom");
            this.gKom.CausesValidation = false;
            this.gKom.EnableCursor = false;
            this.gKom.EnableDefaultCancelDialog = false;
            this.gKom.EnableDelayedResize = true;
            this.gKom.EnableSmartSave = false;
            this.gKom.ExtendLastColumn = false;
            this.gKom.HighLightRowAlways = false;
            this.gKom.IsMenuVisible = false;
            this.gKom.Name = "gKom";
            this.gKom.PrintOptions = null;
            this.gKom.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.gKom.ShowDataContextMenueInEmptyAre = false;
            this.gKom.ShowPrintButton = false;
            this.gKom.CellClick += new System.EventHandler(this.gKom_CellClick);
            this.gKom.ValidateCellEdit += new Jalbeno.Core.Forms.ctrlDataClassGrid.ValidateCellEditHandler(this.gKom_ValidateCellEdit);
            this.gKom.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.gKom_AddingNew);
            this.gKom.Resize += new System.EventHandler(this.gKom_Resize);
            // 
            // lblTel_Kontakt
            // 
            resources.ApplyResources(this.lblTel_Kontakt, "lblTel_Kontakt");
            this.lblTel_Kontakt.Name = "lblTel_Kontakt";
            // 
            // ctrl_Adressen1
            // 
            resources.ApplyResources(this.ctrl_Adressen1, "ctrl_Adressen1");
            this.ctrl_Adressen1.Name = "ctrl_Adressen1";
            this.ctrl_Adressen1.ParentContainer = null;
            this.ctrl_Adressen1.Person = null;
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            this.lblName.TabStop = true;
            this.lblName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblName_LinkClicked);
            // 
            // lblSalutation
            // 
            resources.ApplyResources(this.lblSalutation, "lblSalutation");
            this.lblSalutation.Name = "lblSalutation";
            // 
            // txtSalutation
            // 
            resources.ApplyResources(this.txtSalutation, "txtSalutation");
            this.txtSalutation.Name = "txtSalutation";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.DoubleClick += new System.EventHandler(this.txtName_DoubleClick);
            // 
            // txtSuchname
            // 
            resources.ApplyResources(this.txtSuchname, "txtSuchname");
            this.txtSuchname.Name = "txtSuchname";
            this.txtSuchname.Validating += new System.ComponentModel.CancelEventHandler(this.txt_Suchname_Validating);
            // 
            // txtPFunktion
            // 
            resources.ApplyResources(this.txtPFunktion, "txtPFunktion");
            this.txtPFunktion.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtPFunktion.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtPFunktion.Name = "txtPFunktion";
            // 
            // lblSuchname
            // 
            resources.ApplyResources(this.lblSuchname, "lblSuchname");
            this.lblSuchname.Name = "lblSuchname";
            // 
            // lblFunktion
            // 
            resources.ApplyResources(this.lblFunktion, "lblFunktion");
            this.lblFunktion.Name = "lblFunktion";
            // 
            // cboContactCategory
            // 
            resources.ApplyResources(this.cboContactCategory, "cboContactCategory");
            this.cboContactCategory.Name = "cboContactCategory";
            this.cboContactCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboContactCategory.Properties.Buttons"))))});
            this.cboContactCategory.EditValueChanged += new System.EventHandler(this.cboContactCategory_EditValueChanged);
            // 
            // lblBereich
            // 
            resources.ApplyResources(this.lblBereich, "lblBereich");
            this.lblBereich.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBereich.Name = "lblBereich";
            // 
            // ctrl_PersZusatzDaten
            // 
            resources.ApplyResources(this.ctrl_PersZusatzDaten, "ctrl_PersZusatzDaten");
            this.ctrl_PersZusatzDaten.Name = "ctrl_PersZusatzDaten";
            // 
            // ctrlSecondaryContact1
            // 
            resources.ApplyResources(this.ctrlSecondaryContact1, "ctrlSecondaryContact1");
            this.ctrlSecondaryContact1.Name = "ctrlSecondaryContact1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtBem
            // 
            resources.ApplyResources(this.txtBem, "txtBem");
            this.txtBem.Name = "txtBem";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddItem,
            this.tsSaveItem,
            this.tsUndoItem,
            this.tsRemoveItem,
            this.tsSeparator1,
            this.tsPrintItem,
            this.tsPersIdItem,
            this.tsmiExport});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsAddItem
            // 
            this.tsAddItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsAddItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiImportVCard,
            this.tsmiAddNew});
            resources.ApplyResources(this.tsAddItem, "tsAddItem");
            this.tsAddItem.Name = "tsAddItem";
            this.tsAddItem.ButtonClick += new System.EventHandler(this.tsAddItem_Click);
            // 
            // tsmiImportVCard
            // 
            this.tsmiImportVCard.Name = "tsmiImportVCard";
            resources.ApplyResources(this.tsmiImportVCard, "tsmiImportVCard");
            this.tsmiImportVCard.Click += new System.EventHandler(this.tsmiImportVCard_Click);
            // 
            // tsmiAddNew
            // 
            this.tsmiAddNew.Name = "tsmiAddNew";
            resources.ApplyResources(this.tsmiAddNew, "tsmiAddNew");
            this.tsmiAddNew.Click += new System.EventHandler(this.tsAddItem_Click);
            // 
            // tsSaveItem
            // 
            this.tsSaveItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSaveItem.Name = "tsSaveItem";
            resources.ApplyResources(this.tsSaveItem, "tsSaveItem");
            this.tsSaveItem.Click += new System.EventHandler(this.tsSaveItem_Click);
            // 
            // tsUndoItem
            // 
            this.tsUndoItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsUndoItem.Name = "tsUndoItem";
            resources.ApplyResources(this.tsUndoItem, "tsUndoItem");
            this.tsUndoItem.Click += new System.EventHandler(this.tsUndoItem_Click);
            // 
            // tsRemoveItem
            // 
            this.tsRemoveItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsRemoveItem, "tsRemoveItem");
            this.tsRemoveItem.Name = "tsRemoveItem";
            this.tsRemoveItem.Click += new System.EventHandler(this.tsRemoveItem_Click);
            // 
            // tsSeparator1
            // 
            this.tsSeparator1.Name = "tsSeparator1";
            resources.ApplyResources(this.tsSeparator1, "tsSeparator1");
            // 
            // tsPrintItem
            // 
            this.tsPrintItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPrintItem.Name = "tsPrintItem";
            resources.ApplyResources(this.tsPrintItem, "tsPrintItem");
            this.tsPrintItem.Click += new System.EventHandler(this.tsPrintItem_Click);
            // 
            // tsPersIdItem
            // 
            this.tsPersIdItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsPersIdItem.Name = "tsPersIdItem";
            resources.ApplyResources(this.tsPersIdItem, "tsPersIdItem");
            // 
            // tsmiExport
            // 
            this.tsmiExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExportCard,
            this.tsmiSendWithDetails,
            this.tsmiExportWithDetails});
            resources.ApplyResources(this.tsmiExport, "tsmiExport");
            this.tsmiExport.Name = "tsmiExport";
            // 
            // tsmiExportCard
            // 
            this.tsmiExportCard.Name = "tsmiExportCard";
            resources.ApplyResources(this.tsmiExportCard, "tsmiExportCard");
            this.tsmiExportCard.Click += new System.EventHandler(this.tsmiExportCard_Click);
            // 
            // tsmiSendWithDetails
            // 
            this.tsmiSendWithDetails.Name = "tsmiSendWithDetails";
            resources.ApplyResources(this.tsmiSendWithDetails, "tsmiSendWithDetails");
            this.tsmiSendWithDetails.Click += new System.EventHandler(this.tsmiSendWithDetails_Click);
            // 
            // tsmiExportWithDetails
            // 
            this.tsmiExportWithDetails.Name = "tsmiExportWithDetails";
            resources.ApplyResources(this.tsmiExportWithDetails, "tsmiExportWithDetails");
            this.tsmiExportWithDetails.Click += new System.EventHandler(this.tsmiExportWithDetails_Click);
            // 
            // ctrlNotes1
            // 
            resources.ApplyResources(this.ctrlNotes1, "ctrlNotes1");
            this.ctrlNotes1.Name = "ctrlNotes1";
            // 
            // ctxKom
            // 
            this.ctxKom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiKomSecret,
            this.tsmiKomDelete,
            this.tsmiKomDetails,
            this.tsmiCopy});
            this.ctxKom.Name = "ctxKom";
            resources.ApplyResources(this.ctxKom, "ctxKom");
            this.ctxKom.Opening += new System.ComponentModel.CancelEventHandler(this.ctxKom_Opening);
            // 
            // tsmiKomSecret
            // 
            this.tsmiKomSecret.CheckOnClick = true;
            this.tsmiKomSecret.Name = "tsmiKomSecret";
            resources.ApplyResources(this.tsmiKomSecret, "tsmiKomSecret");
            this.tsmiKomSecret.Click += new System.EventHandler(this.tsmiKomSecret_Click);
            // 
            // tsmiKomDelete
            // 
            this.tsmiKomDelete.Name = "tsmiKomDelete";
            resources.ApplyResources(this.tsmiKomDelete, "tsmiKomDelete");
            this.tsmiKomDelete.Click += new System.EventHandler(this.tsmiKomDelete_Click);
            // 
            // tsmiKomDetails
            // 
            this.tsmiKomDetails.Name = "tsmiKomDetails";
            resources.ApplyResources(this.tsmiKomDetails, "tsmiKomDetails");
            this.tsmiKomDetails.Click += new System.EventHandler(this.tsmiKomDetails_Click);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Name = "tsmiCopy";
            resources.ApplyResources(this.tsmiCopy, "tsmiCopy");
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslBesitzer,
            this.cboOwnerGroup,
            this.tsddbShowinModul,
            this.cmdPermission,
            this.toolStripStatusLabel2,
            this.tsslUserModified,
            this.tsslLastModified,
            this.toolStripStatusLabel1,
            this.tsddbAlt});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // tsslBesitzer
            // 
            this.tsslBesitzer.Name = "tsslBesitzer";
            resources.ApplyResources(this.tsslBesitzer, "tsslBesitzer");
            // 
            // cboOwnerGroup
            // 
            this.cboOwnerGroup.Name = "cboOwnerGroup";
            resources.ApplyResources(this.cboOwnerGroup, "cboOwnerGroup");
            // 
            // tsddbShowinModul
            // 
            this.tsddbShowinModul.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.theadispoToolStripMenuItem,
            this.theapersoToolStripMenuItem,
            this.theakontaktToolStripMenuItem,
            this.theaorchesterToolStripMenuItem,
            this.theachorToolStripMenuItem,
            this.theaballettToolStripMenuItem});
            this.tsddbShowinModul.Name = "tsddbShowinModul";
            resources.ApplyResources(this.tsddbShowinModul, "tsddbShowinModul");
            this.tsddbShowinModul.DropDownClosed += new System.EventHandler(this.ShowInModul_CheckedChange);
            // 
            // theadispoToolStripMenuItem
            // 
            this.theadispoToolStripMenuItem.CheckOnClick = true;
            this.theadispoToolStripMenuItem.Name = "theadispoToolStripMenuItem";
            resources.ApplyResources(this.theadispoToolStripMenuItem, "theadispoToolStripMenuItem");
            this.theadispoToolStripMenuItem.Tag = "1";
            this.theadispoToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ShowInModul_CheckedChange);
            // 
            // theapersoToolStripMenuItem
            // 
            this.theapersoToolStripMenuItem.CheckOnClick = true;
            this.theapersoToolStripMenuItem.Name = "theapersoToolStripMenuItem";
            resources.ApplyResources(this.theapersoToolStripMenuItem, "theapersoToolStripMenuItem");
            this.theapersoToolStripMenuItem.Tag = "4";
            this.theapersoToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ShowInModul_CheckedChange);
            // 
            // theakontaktToolStripMenuItem
            // 
            this.theakontaktToolStripMenuItem.CheckOnClick = true;
            this.theakontaktToolStripMenuItem.Name = "theakontaktToolStripMenuItem";
            resources.ApplyResources(this.theakontaktToolStripMenuItem, "theakontaktToolStripMenuItem");
            this.theakontaktToolStripMenuItem.Tag = "8";
            this.theakontaktToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ShowInModul_CheckedChange);
            // 
            // theaorchesterToolStripMenuItem
            // 
            this.theaorchesterToolStripMenuItem.CheckOnClick = true;
            this.theaorchesterToolStripMenuItem.Name = "theaorchesterToolStripMenuItem";
            resources.ApplyResources(this.theaorchesterToolStripMenuItem, "theaorchesterToolStripMenuItem");
            this.theaorchesterToolStripMenuItem.Tag = "2";
            this.theaorchesterToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ShowInModul_CheckedChange);
            // 
            // theachorToolStripMenuItem
            // 
            this.theachorToolStripMenuItem.CheckOnClick = true;
            this.theachorToolStripMenuItem.Name = "theachorToolStripMenuItem";
            resources.ApplyResources(this.theachorToolStripMenuItem, "theachorToolStripMenuItem");
            this.theachorToolStripMenuItem.Tag = "16";
            this.theachorToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ShowInModul_CheckedChange);
            // 
            // theaballettToolStripMenuItem
            // 
            this.theaballettToolStripMenuItem.CheckOnClick = true;
            this.theaballettToolStripMenuItem.Name = "theaballettToolStripMenuItem";
            resources.ApplyResources(this.theaballettToolStripMenuItem, "theaballettToolStripMenuItem");
            this.theaballettToolStripMenuItem.Tag = "32";
            this.theaballettToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.ShowInModul_CheckedChange);
            // 
            // cmdPermission
            // 
            this.cmdPermission.Name = "cmdPermission";
            resources.ApplyResources(this.cmdPermission, "cmdPermission");
            this.cmdPermission.Click += new System.EventHandler(this.cmdPermission_Click);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.Spring = true;
            // 
            // tsslUserModified
            // 
            this.tsslUserModified.Name = "tsslUserModified";
            resources.ApplyResources(this.tsslUserModified, "tsslUserModified");
            // 
            // tsslLastModified
            // 
            this.tsslLastModified.Name = "tsslLastModified";
            resources.ApplyResources(this.tsslLastModified, "tsslLastModified");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            // 
            // tsddbAlt
            // 
            this.tsddbAlt.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsddbAlt.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAktiv,
            this.tsmiAlt});
            resources.ApplyResources(this.tsddbAlt, "tsddbAlt");
            this.tsddbAlt.Name = "tsddbAlt";
            // 
            // tsmiAktiv
            // 
            resources.ApplyResources(this.tsmiAktiv, "tsmiAktiv");
            this.tsmiAktiv.Name = "tsmiAktiv";
            this.tsmiAktiv.Click += new System.EventHandler(this.tsmiAktiv_Click);
            // 
            // tsmiAlt
            // 
            resources.ApplyResources(this.tsmiAlt, "tsmiAlt");
            this.tsmiAlt.Name = "tsmiAlt";
            this.tsmiAlt.Click += new System.EventHandler(this.tsmiAlt_Click);
            // 
            // ctrl_PersStamm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scHorizontal);
            this.Controls.Add(this.statusStrip1);
            this.Name = "ctrl_PersStamm";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ctrl_PersStamm_HelpRequested);
            this.scHorizontal.Panel1.ResumeLayout(false);
            this.scHorizontal.Panel1.PerformLayout();
            this.scHorizontal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scHorizontal)).EndInit();
            this.scHorizontal.ResumeLayout(false);
            this.scVertical.Panel1.ResumeLayout(false);
            this.scVertical.Panel1.PerformLayout();
            this.scVertical.Panel2.ResumeLayout(false);
            this.scVertical.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scVertical)).EndInit();
            this.scVertical.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gKom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContactCategory.Properties)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ctxKom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsPersonDetails)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
