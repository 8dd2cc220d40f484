/*
 * Shows and edits the instrument resources of one person in a grid, as one tab of a person view.
 * Grid behaviour and columns are set up when the control loads. Every assignment of Person
 * rebuilds the print options, then checks the permission and reloads that person's rows. New grid
 * rows are tied to the current person, and Save hands pending edits to the grid's own save logic.
 */
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Personal;
using System.ComponentModel;
using Jalbeno.Framework;

namespace Jalbeno.Orchester.Forms
{
    public partial class ctrlPersonResources : UserControl, IPersonTabControl
    {
        public ctrlPersonResources()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once from the Load handler. It sets the grid flags and the data-access object, adds
        /// the columns and printing, and hooks the handler that links new rows to the current
        /// person.
        /// </summary>
        void init_Qualifications() 
        {
            g.ExtendLastColumn = false;
            g.AllowAddNew = true;
            g.AllowDelete = true;
            // When permission is denied, no data-access object is attached; InitializeResources
            // also disables the whole control in that case.
            if (ts_DataInstrumentResourceObject_C.GetPermission() > SQLRight.PermissionsDenied)
            {
                g.DALObject = new ts_DataInstrumentResourceObject_C(ts_evt.aktConnection, -1);
            }
            g.EnableCursor = true;
            g.EnableSmartSave = true;
            g.EnableDefaultCancelDialog = true;
            g.IsMenuVisible = true;
            g.ExtendLastColumn = true;

            // The lookup offers only cached resources whose type category is Instrument, sorted by
            // name; AllowNull is false, so each row must pick one.
            g.Columns.Add(new LookupGridColumn("Resource", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_ResourceType_Caption, typeof(ts_DataInstrumentResource), 120, new GridColumnLookupConfiguration { DisplayMember = "Name", ColumnNames = "Name", ColumnWidths = "200", AllowNull = false, AutoComplete = true,
                DataSource = ts_evt.BasicCache.GetData_C<ts_DataInstrumentResource_C>(ts_BasicData.Instruments).Where(r => r.ResourceType.Category == ResourceTypeCategory.Instrument).OrderBy(q => q.Name).ToList() }));

            g.Columns.Add(new GridColumn("Name", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_Name_Caption, typeof(string)) { Width = 250 });
            g.Columns.Add(new GridColumn("ValueEstimatedBy", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_ValueEstimatedBy_Caption , typeof(string)) { Width = 100 });
            // N2 shows two decimals, for example 1234.5 appears as 1,234.50 under an English
            // culture.
            g.Columns.Add(new GridColumn("ResourceValue", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_Value_Caption, typeof(double)) { Width = 100, Format="N2", TextAlign=TextAlignEnum.RightCenter });
            g.Columns.Add(new GridColumn("IsPrivate", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_IsPrivate_Caption, typeof(bool)) { Width = 100});
            g.Columns.Add(new GridColumn("IsForOpenAirTheater", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_IsOutdoorCapable_Caption , typeof(bool)) { Width = 100 });
            g.Columns.Add(new GridColumn("IsGuestPerformanceCapable", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_IsGuestPerformanceCapable_Caption , typeof(bool)) { Width = 100 });
            g.Columns.Add(new GridColumn("HasDecreaseInValue", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_HasDecreaseInValue_Caption , typeof(bool)) { Width = 100 });
            g.Columns.Add(new GridColumn("IsAssured", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_IsAccured_Caption , typeof(bool)) { Width = 100 });
            g.Columns.Add(new GridColumn("Note", Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Column_Note_Caption, typeof(string)) { Width = 100 });


            g.ShowPrintButton = true;


            g.AddingNew += new AddingNewEventHandler(dcgResources_AddingNew);
        }

        /// <summary>
        /// The document caption contains the person's full name, so the options are rebuilt on
        /// every Person change; with a null person the previous options remain.
        /// </summary>
        void SetupPrintOptions()
        {
            if (Person == null) return;

            g.PrintOptions = new GridPrintOptions
            {
                DialogCaption = Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_PrintDialogCaption,
                DialogDescription = Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_PrintDialogDescription,
                DocumentCaption = string.Format(Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_PrintDocumentCaption, Person.Fullname),
                DocumentDescription = string.Empty,
                FileName = string.Empty
            };
        }

        /// <summary>
        /// Called from the Person setter each time a person is assigned; it sets the enabled state
        /// and editing rights, then loads the rows.
        /// </summary>
        void InitializeResources()
        {
            var permission = ts_DataInstrumentResourceObject_C.GetPermission();

            // With no person or no permission, the grid is emptied as well as disabled, so rows of
            // a previously shown person do not stay visible.
            if (m_person == null || permission == SQLRight.PermissionsDenied)
            {
                this.Enabled = false;
                g.DataSource = null;
                return;
            }
            else
            {
                this.Enabled = true;
            }

            // Read permission keeps the rows visible but blocks adding, editing and deleting. Any
            // higher permission allows all three.
            if (permission == SQLRight.ReadPermissions)
            {
                g.AllowAddNew = false;
                g.AllowEditing = false;
                g.AllowDelete = false;
            }
            else
            {
                g.AllowAddNew = true;
                g.AllowEditing = true;
                g.AllowDelete = true;
            }

            // A new data-access object is built for the current person, and its rows are copied
            // into a list that becomes the grid's data source.
            g.DataSource = new ts_DataInstrumentResourceObject_C(ts_evt.aktConnection, m_person).ToList();
        }

        /// <summary>
        /// Sets the current person on each new row before it can be saved; the cast expects the
        /// grid to create ts_DataResourceObject items.
        /// </summary>
        private void dcgResources_AddingNew(object sender, AddingNewEventArgs e)
        {
            ((ts_DataResourceObject)e.NewObject).Person = m_person;
        }

        ts_DataPersonal m_person = null;
        public ts_DataPersonal Person
        {
            get { return m_person; }
            // The field is stored first because both following calls read it; assigning null
            // disables the control and clears the grid.
            set { m_person = value; SetupPrintOptions(); InitializeResources(); }
        }

        /// <summary>
        /// The columns are created here, on Load, rather than in the constructor.
        /// </summary>
        private void ctrlPersonPermissionGroup_Load(object sender, System.EventArgs e)
        {
            init_Qualifications();
        }

        public void Save()
        {
            g.TrySaveUnsavedData();
        }

        /// <summary>
        /// Does nothing, so unsaved grid edits are not discarded by this call.
        /// </summary>
        public void RejectChanges()
        {
        }

        public IPersonControl ParentContainer { get; set; }


        public string Caption
        {
            get { return Jalbeno.Orchester.Forms.Properties.Resources.ctrlPersonResources_Caption; }
        }

        public int Sort
        {
            get { return 5; }
        }

        /// <summary>
        /// Read permission also counts, since any right above PermissionsDenied returns true.
        /// </summary>
        public bool HasReadPermission
        {
            get { return ts_DataInstrumentResourceObject_C.GetPermission() > SQLRight.PermissionsDenied; }
        }

        public System.Drawing.Image Image
        {
            get { return null; }
        }

        private void ctrlResources_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help topic name is built from the control's Name, so renaming the control
            // changes which page opens.
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }
    }
}
