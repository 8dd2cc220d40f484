/*
 * Edits one address plan in a dialog: its name, header, page and border layout, sort order, person
 * filters, and the printed columns with the content lines inside each column. On Load the given
 * plan, or a newly created one, goes into bsAddressPlan and its simple properties are data bound.
 * The converter and the content-path lookup are then chosen from the plan's cast selection, the
 * two grids are wired up, and ShowData pushes the remaining values into the radio buttons, the
 * sort lists and the category tree. Those unbound controls write back through change handlers,
 * which do nothing until Shown clears m_isLoading. OK, or closing while the plan is dirty, runs
 * SaveDataSource, which commits the bindings, saves the plan and flushes both grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Converter.Interfaces;
using static Jalbeno.Framework.Document.TsBorder;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Addressplan;
using DialogResult = System.Windows.Forms.DialogResult;
using FontDialog = Jalbeno.Framework.Forms.FontDialog;

namespace Jalbeno.Contact.Forms
{
    public partial class frmAddressPlanSettings : Form
    {
        /// <summary>
        /// Data access objects for the column rows and the content rows. They are handed to the two
        /// grids, and AddNewAddressColumn and AddNewAddressContent use them to create new rows.
        /// </summary>
        private readonly ts_DataAddressColumn_C m_addressColDAL;
        private readonly ts_DataAddressDisplay_C m_addressDisplayDAL;
        /// <summary>
        /// True from construction until Shown. While it is set, UpdateDataSourceFromRadioButtons
        /// ignores the CheckedChanged events raised when ShowData sets the radio buttons and the
        /// birthday box.
        /// </summary>
        private bool m_isLoading;
        /// <summary>
        /// Lookup column for ContentPath, built by InitializeGridCol. InitializeGridCols adds it to
        /// the content grid, so InitializeGridCol has to run first.
        /// </summary>
        private LookupGridColumn m_col;
        private readonly IMessageService m_messageService;
        /// <summary>
        /// Converter that matches the plan's cast selection. GetConditionText,
        /// InitializeConditionPopUp and OpenSettings ask it which condition and settings types a
        /// content path uses. InitializeGridCol replaces it once, during Load.
        /// </summary>
        private IConverter m_converter;
        private readonly IConverterFieldSettingsSerializerService m_serializerService;
        private readonly IConverterConditionSerializerService m_conditionSerializer;
        private readonly IColorService m_colorService;
        /// <summary>
        /// Lookup configuration whose data source is the array of content paths offered in the
        /// ContentPath column.
        /// </summary>
        private readonly GridColumnLookupConfiguration m_conf = new GridColumnLookupConfiguration();

        public frmAddressPlanSettings()
        {
            InitializeComponent();
            // In the designer only the controls are built; the services, data access objects and
            // closing handler stay unset.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }
            m_messageService = Dependency.Resolve<IMessageService>();
            m_isLoading = true;
            m_addressColDAL = new ts_DataAddressColumn_C(ts_evt.aktConnection, -1);
            m_addressDisplayDAL = new ts_DataAddressDisplay_C(ts_evt.aktConnection, -1);
            // Default converter, used until Load replaces it in InitializeGridCol according to the
            // cast selection.
            m_converter = new ContactConverter((ts_DataPersonal)null);
            m_serializerService = Dependency.Resolve<IConverterFieldSettingsSerializerService>();
            m_conditionSerializer = Dependency.Resolve<IConverterConditionSerializerService>();
            m_colorService = Dependency.Resolve<IColorService>();
            // Any close saves a dirty plan; see frmAddressPlanSetings_FormClosing.
            FormClosing += frmAddressPlanSetings_FormClosing;
        }

        /// <summary>
        /// Chooses m_converter and builds the ContentPath lookup column from the field keys that
        /// the chosen converter family offers. It reads Plan.FilterProductionteam only once, during
        /// Load. Changing the cast radio buttons later updates the plan but rebuilds neither the
        /// converter nor the lookup list.
        /// </summary>
        private void InitializeGridCol()
        {

            string[] clone;

            // The list of selectable content paths depends on the cast selection. Contract lists
            // use contract fields, production uses role-person fields, and everything else gets
            // contact and detail fields plus contract fields.
            // The converter chosen here also decides which condition and settings types the
            // content paths map to. It has to be set before the grids start asking for them
            // through GetConditionText.
            if (Plan.FilterProductionteam == ts_DataAddressPlan.CastSelection.ContractType)
            {
                m_converter = new ContractConverter((ts_DataPersContract)null);
                clone = m_converter.GetFieldNamesAndDescriptions().Select(f => f.Key).ToArray();
            }
            else if (Plan.FilterProductionteam == ts_DataAddressPlan.CastSelection.Production)
            {
                m_converter = new RolePersonConverter((IList<RolePersonConverterData>)null);
                clone = m_converter.GetFieldNamesAndDescriptions().Select(f => f.Key).ToArray();
            }
            else
            {
                m_converter = new ContactConverter((ts_DataPersonal)null);
                // The contact keys come from the list-based ContactConverter, while m_converter
                // above is the single-person one.
                var c = new ContactConverter((IList<ts_DataPersonal>)null).GetFieldNamesAndDescriptions()
                    .Select(f => f.Key).ToArray();
                var d = new PersDetailConverter((ts_DataPersDetail)null).GetFieldNamesAndDescriptions()
                    .Select(f => f.Key).ToArray();
                var cc = new ContractConverter((ts_DataPersContract)null).GetFieldNamesAndDescriptions()
                    .Select(f => f.Key).ToArray();
                // Contract keys get a prefix, so a key K is offered as currentcontract.K, after
                // all contact and detail keys.
                List<string> s = cc.Select(f => "currentcontract." + f).ToList();
                var m = c.Concat(d).Concat(s);

                clone = m.ToArray();
            }



            // The path strings themselves are the lookup items. The column they feed is bound to
            // ContentPath, typed as string and 140 wide.
            m_conf.DataSource = clone;
            m_conf.DisplayMember = "value";
            m_conf.MultiColumn = false;
            m_col = new LookupGridColumn("ContentPath",
                Properties.Resources.frmAddressPlanSettings_Column_ContentPath_Caption,
                typeof (string), 140, m_conf);
        }

        /// <summary>
        /// Binds plain properties of Plan, including nested Settings paths, to controls through
        /// bsAddressPlan. The radio buttons, sort lists and category tree are not bound; ShowData
        /// and the change handlers cover them instead.
        /// </summary>
        private void InitializeDataBindings()
        {
            bsAddressPlan.DataSource = typeof (ts_DataAddressPlan);
            // Mono binds a member path (Settings.OwnerGroups) to the item the binding source holds
            // when the binding is made, so the plan is added before the bindings.
            bsAddressPlan.Add(Plan);

            txtName.DataBindings.Add("Text", bsAddressPlan, "Name");
            txtHeader.DataBindings.Add("Text", bsAddressPlan, "Header");
            txtCellBorderWidth.DataBindings.Add("Text", bsAddressPlan, "Settings.CellBorderWidth");
            txtTableBorderWidth.DataBindings.Add("Text", bsAddressPlan, "Settings.TableBorderWidth");
            dispoContractTypeTree1.DataBindings.Add("ActiveNodeNames", bsAddressPlan, "Settings.ContractTypeNodeNames");

            chkLandscape.DataBindings.Add("Checked", bsAddressPlan, "Landscape");
            chkShowContactTypeFilter.DataBindings.Add("Checked", bsAddressPlan, "Settings.ShowContactTypeFilter");
            chkShowContractTypeFilter.DataBindings.Add("Checked", bsAddressPlan, "Settings.ShowContractTypeFilter");
            chkShowGenderFilter.DataBindings.Add("Checked", bsAddressPlan, "Settings.ShowGenderFilter");
            chkHideSecretComEntries.DataBindings.Add("Checked", bsAddressPlan, "Settings.HideSecretComEntries");
            chkNoDoublePersonInContractList.DataBindings.Add("Checked", bsAddressPlan, "Settings.NoDoublePersonInContractList");
            // Enabled follows the contract-list radio button, so this option can only be changed
            // while contract lists are selected.
            chkNoDoublePersonInContractList.DataBindings.Add("Enabled", rbContractlist, "Checked");

            // Each enum combo gets a list of Key/Value pairs. SelectedValue is bound to the
            // enum-typed property through Key, and Value is the text the user sees.
            cboCellBorderStyle.DataSource = ts_Tools.EnumToList<TsBorderStyle>();
            cboCellBorderStyle.DisplayMember = "Value";
            cboCellBorderStyle.ValueMember = "Key";
            cboCellBorderStyle.DataBindings.Add("SelectedValue", bsAddressPlan, "Settings.CellBorderStyle");

            cboTableBorderStyle.DataSource = ts_Tools.EnumToList<TsBorderStyle>();
            cboTableBorderStyle.DisplayMember = "Value";
            cboTableBorderStyle.ValueMember = "Key";
            cboTableBorderStyle.DataBindings.Add("SelectedValue", bsAddressPlan, "Settings.TableBorderStyle");

            cboPageFormat.DataSource = ts_Tools.EnumToList<PaperKind>();
            cboPageFormat.DisplayMember = "Value";
            cboPageFormat.ValueMember = "Key";
            cboPageFormat.DataBindings.Add("SelectedValue", bsAddressPlan, "PaperKind");

            // The grouping list itself is assigned in Load after this method, because the
            // available groupings depend on FilterProductionteam.
            cboGrouping.DisplayMember = "Value";
            cboGrouping.ValueMember = "Key";
            cboGrouping.DataBindings.Add("SelectedValue", bsAddressPlan, "Grouping");

            cboActiveInactive.DisplayMember = "Value";
            cboActiveInactive.ColumnNames = "Value";
            cboActiveInactive.ValueMember = "Key";
            // Null is switched off here although the designer allows it. The drop-down shows a
            // single Value column as wide as the drop-down itself.
            cboActiveInactive.AllowNull = false;
            cboActiveInactive.ColumnWidths = cboActiveInactive.DropDownWidth.ToString(CultureInfo.InvariantCulture);
            // Here the binding is added before the data source is assigned, the reverse of the
            // border and page combos above.
            cboActiveInactive.DataBindings.Add("SelectedValue", bsAddressPlan, "ActiveInactivePersons");
            cboActiveInactive.DataSource = ts_Tools.EnumToList<FilterActiveInactivePersons>();

            ficBase.DataBindings.Add("Value", bsAddressPlan, "Settings.FontInfo");

            // With OnPropertyChanged, the checked owner groups are written to Settings.OwnerGroups
            // as soon as the tree reports a change, not only on validation.
            ownerGroupTreeView.DataBindings.Add("ActiveNodeNames", bsAddressPlan, "Settings.OwnerGroups", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Gives each grid its data access object and add handler, turns on smart save, builds the
        /// columns, and binds the column grid to the plan. Selecting another column row rebinds the
        /// content grid through SelectedDataChanged.
        /// </summary>
        private void InitializeGrids()
        {
            ctrlDataClassGridCols.DALObject = m_addressColDAL;
            ctrlDataClassGridCols.AddingNew += ctrlDataClassGridCols_AddingNew;
            ctrlDataClassGridCols.SelectedDataChanged += ctrlDataClassGridCols_SelectedDataChanged;

            ctrlDataClassGridContent.DALObject = m_addressDisplayDAL;
            ctrlDataClassGridContent.AddingNew += ctrlDataClassGridContent_AddingNew;

            ctrlDataClassGridContent.EnableSmartSave = true;
            ctrlDataClassGridCols.EnableSmartSave = true;

            InitializeGridCols();
            SetNewDatasource();
        }

        /// <summary>
        /// Rebuilds the column sets of both grids from scratch. The column grid shows sort, width,
        /// font size, caption and a text summary of its content. The content grid adds lookup,
        /// button and computed columns whose getters and button actions are the methods below.
        /// </summary>
        private void InitializeGridCols()
        {
            ctrlDataClassGridCols.Columns.Clear();
            ctrlDataClassGridCols.ShowButtons = ShowButtonsEnum.Always;
            ctrlDataClassGridCols.Columns.Add(new GridColumn("Sort", Properties.Resources.frmAddressPlanSettings_Column_Sort_Caption, typeof (int), 30));
            ctrlDataClassGridCols.Columns.Add(new GridColumn("Width", Properties.Resources.frmAddressPlanSettings_Column_Width_Caption, typeof (int), 40));
            ctrlDataClassGridCols.Columns.Add(new GridColumn("FontSize", Properties.Resources.frmAddressPlanSettings_Colum_FontSize_Caption, typeof (double), 40));
            ctrlDataClassGridCols.Columns.Add(
                new GridColumn("ColumnCaption", Properties.Resources.frmAddressPlanSettings_Column_Caption_Caption,
                               typeof (string), 140));
            ctrlDataClassGridCols.Columns.Add(
                new GridColumn("ContentToString",
                               Properties.Resources.frmAddressPlanSettings_Column_Content_Caption, typeof (string), 140));

            ctrlDataClassGridContent.Columns.Clear();
            ctrlDataClassGridContent.Columns.Add(new GridColumn("Sort", Properties.Resources.frmAddressPlanSettings_Column_Sort_Caption, typeof (int), 30));
            ctrlDataClassGridContent.Columns.Add(new GridColumn("FontSize", Properties.Resources.frmAddressPlanSettings_Colum_FontSize_Caption, typeof(double), 40));
            ctrlDataClassGridContent.Columns.Add(m_col);
            ctrlDataClassGridContent.Columns.Add(
                new GridColumn("Composite", Properties.Resources.frmAddressPlanSettings_Column_Composite_Caption,
                               typeof (string), 140));
            // Narrow column with no name; its button opens the row's converter field settings
            // through OpenSettings.
            ctrlDataClassGridContent.Columns.Add(
                new GridColumn(string.Empty, string.Empty,
                               typeof (string), 18)
                    {
                        ButtonAction = OpenSettings,
                        ToolTip = "Do It"
                    });
        
            // Print-if-empty flag, computed from Settings.CharsContentAddicted in inverted form;
            // see GetCharsContentAddicted.
            ctrlDataClassGridContent.Columns.Add(
                 new UnboundGridColumn("CharsContentAddicted",
                                       Properties.Resources.frmAddressPlanSettings_Column_PrintIfEmpty_Caption,
                                       typeof(bool),
                                       GetCharsContentAddicted,
                                       SetCharsContentAddicted));
            // Read-only text of the row's conditions, taken from GetConditionText; the button
            // edits them through OpenCondition.
            ctrlDataClassGridContent.Columns.Add(
            	new UnboundGridColumn("##Condition##",
            	                      Properties.Resources.frmAddressPlanSettings_GridCols_ConditionalFormattingCaption,
            	                      typeof (string), GetConditionText)
            		{
            			ButtonAction = OpenCondition,
            			Width = 120
            		});
            // Shows the row's font as text, or an empty string when none is set; the button opens
            // OpenFontSettings.
            ctrlDataClassGridContent.Columns.Add(
            	new UnboundGridColumn("##Font##", Properties.Resources.frmAddressPlanSettings_GridCols_FontCaption, typeof (string),
            	                      a => ((ts_DataAddressDisplay) a).Settings.FontInfo == null ? string.Empty : ((ts_DataAddressDisplay) a).Settings.FontInfo.ToString())
            		{
            			ButtonAction = OpenFontSettings
            		});
            ctrlDataClassGridContent.ShowButtons = ShowButtonsEnum.Always;
        }

        /// <summary>
        /// Edits the font of one content row. A row without a font first gets a fresh FontInfo, so
        /// the dialog always starts from a value, and the dialog's result replaces the stored font.
        /// </summary>
        private void OpenFontSettings(object data)
        {
            var plan = data as ts_DataAddressDisplay;
            if (plan == null)
            {
                return;
            }
            if (plan.Settings.FontInfo == null)
            {
                plan.Settings.FontInfo = new FontInfo();
            }
            plan.Settings.FontInfo = FontDialog.ShowDialog(plan.Settings.FontInfo, false, true, true, true);
        }

        /// <summary>
        /// Text for the condition column. The row's serialized Condition is read back as objects of
        /// the type the converter names for its ContentPath, then joined with a slash. Rows that
        /// are not ts_DataPlanLayout, and paths with no condition type, show an empty string.
        /// </summary>
        [NotNull]
        private object GetConditionText([CanBeNull] object data)
        {
            var displayRow = data as ts_DataPlanLayout;
            if (displayRow != null)
            {
                Type type = m_converter.GetConditionType(displayRow.ContentPath);
                if (type == null)
                {
                    return string.Empty;
                }
                var res = m_conditionSerializer.GetSettingsObject(displayRow.Condition, type);
                return res.JoinToString("/");
            }
            return string.Empty;
        }

        /// <summary>
        /// Opens the condition editor only for plan layout rows that already have a ContentPath,
        /// because the condition type is looked up by that path.
        /// </summary>
        private void OpenCondition(object data)
        {
            var displayRow = data as ts_DataPlanLayout;
            if (displayRow == null || displayRow.ContentPath == null)
            {
                return;
            }
            InitializeConditionPopUp(displayRow);
        }

        /// <summary>
        /// Turns the row's Condition into the type the converter gives for its path, lets
        /// ConditionListDialog edit the list, and serializes dialog.Conditions back into Condition.
        /// The ShowDialog result is not checked, so the row is rewritten however the dialog closes.
        /// Nothing opens when the path has no condition type or the stored text yields null.
        /// </summary>
        private void InitializeConditionPopUp(ts_DataPlanLayout planLayout)
        {
            string contentPath = planLayout.ContentPath;

            Type type = m_converter.GetConditionType(contentPath);
            if (type == null)
            {
                return;
            }

            var dialog = new ConditionListDialog(m_colorService, type);

            var conditions = m_conditionSerializer.GetSettingsObject(planLayout.Condition, type);
            if (conditions == null)
            {
                return;
            }
            dialog.Conditions = conditions;
            dialog.ShowDialog();

            planLayout.Condition = m_conditionSerializer.GetSettingsString(dialog.Conditions, type);
        }

        /// <summary>
        /// Edits the converter settings of one content row. The settings type comes from
        /// m_converter for the row's ContentPath, and the stored ConverterSettings text is turned
        /// into an object of that type and shown in frmConverterFieldSettingView. That object is
        /// serialized back into ConverterSettings only on OK. A missing path, an unknown type or a
        /// null settings object ends without a dialog.
        /// </summary>
        private void OpenSettings(object data)
        {
            var displayRow = data as ts_DataAddressDisplay;
            if (displayRow == null || displayRow.ContentPath == null)
            {
                return;
            }
            string contentPath = displayRow.ContentPath;
            Type type = m_converter.GetConverterFieldSettingsType(contentPath);
            if (type == null)
            {
                return;
            }

            var settings = m_serializerService.GetSettingsObject(displayRow.ConverterSettings, type);
            if (settings == null)
            {
                return;
            }

            var fSettings = new frmConverterFieldSettingView
                                {
                                    ConverterFieldSetting = settings
                                };

            if (fSettings.ShowDialog() == DialogResult.OK)
            {
                displayRow.ConverterSettings = m_serializerService.GetSettingsString(settings, type);
            }
        }

        /// <summary>
        /// The grid column shows the inverse of CharsContentAddicted: a stored true appears
        /// unchecked, and a stored false appears checked.
        /// </summary>
        [NotNull]
        private object GetCharsContentAddicted([NotNull] object data)
        {
            var column = (ts_DataAddressDisplay) data;
            return !column.Settings.CharsContentAddicted;
        }

        /// <summary>
        /// Inverse of GetCharsContentAddicted: ticking the cell (true) stores CharsContentAddicted
        /// as false, and unticking stores true, so both directions round-trip.
        /// </summary>
        private void SetCharsContentAddicted([NotNull] object data, [NotNull] object value)
        {
            var dataColumn = data as ts_DataAddressDisplay;
            dataColumn.Settings.CharsContentAddicted = !(bool) value;
        }

        #region Properties

        /// <summary>
        /// The plan being edited. The caller sets it before the form loads, or Load creates one
        /// when it is null; it is the object bsAddressPlan holds as Current.
        /// </summary>
        public ts_DataAddressPlan Plan { get; set; }

        #endregion

        /// <summary>
        /// Binds the column grid to the current plan's PlanCols, then binds the content grid to
        /// whichever column row is current.
        /// </summary>
        private void SetNewDatasource()
        {
            ctrlDataClassGridCols.DataSource = (bsAddressPlan.Current as ts_DataAddressPlan).PlanCols;
            SetNewDatasourceContent();
        }

        /// <summary>
        /// With a current column row, the content grid shows that column's Content and may add
        /// rows. With none, the grid is emptied and adding is blocked, which keeps
        /// AddNewAddressContent from running without a selected column.
        /// </summary>
        private void SetNewDatasourceContent()
        {
            if (ctrlDataClassGridCols.CurrentRowIndex >= 0 && ctrlDataClassGridCols.Current != null)
            {
                ctrlDataClassGridContent.DataSource = (ctrlDataClassGridCols.Current as ts_DataAddressColumn).Content;
                ctrlDataClassGridContent.AllowAddNew = true;
            }
            else
            {
                ctrlDataClassGridContent.DataSource = null;
                ctrlDataClassGridContent.AllowAddNew = false;
            }
        }

        /// <summary>
        /// Copies the unbound parts of the plan into their controls. It runs during Load while
        /// m_isLoading is still true, so the CheckedChanged handlers fired here do not write back
        /// to the plan. If rbActorsProduction's CheckedChanged fires, its handler still calls
        /// EnableSettings.
        /// </summary>
        private void ShowData()
        {
            var act = bsAddressPlan.Current as ts_DataAddressPlan;
            SetDoubleListContactCategories(act);
            SetDoubleListSorting(act);

            ShowSex(act);
            ShowProductionTeam(act);
            ShowCheckBoxes(act);
            ShowOwnerGroups(act);

            // Grouping is set directly, in addition to its binding, once the list assigned in Load
            // is in place.
            cboGrouping.SelectedValue = Plan.Grouping;
        }

        /// <summary>
        /// Loads the owner group tree. A plan with no owner groups gets the group named for its
        /// module, and ResetBindings pushes that list through the ActiveNodeNames binding into the
        /// tree. An empty name leaves the list empty.
        /// </summary>
        private void ShowOwnerGroups(ts_DataAddressPlan act)
        {
            ownerGroupTreeView.LoadTreeView(false, true);

            if (act.Settings.OwnerGroups.Count == 0)
            {
                ts_Module module = act.Settings.Modul;
                string selection = TreeViewHelper.GetNameByModul(module);

                if (!string.IsNullOrEmpty(selection))
                {
                    act.Settings.OwnerGroups = new List<string> {selection};
                    bsAddressPlan.ResetBindings(false);
                }
            }
        }

        private void ShowCheckBoxes(ts_DataAddressPlan act)
        {
            chkWithBirthday.Checked = act.FilterWithBirthday;
        }

        /// <summary>
        /// Maps the cast selection to one radio button. DistProd and Production share the
        /// production button, and UpdateDataSourceFromRadioButtons keeps DistProd while that button
        /// stays checked. Any other value checks no button.
        /// </summary>
        private void ShowProductionTeam(ts_DataAddressPlan act)
        {
            switch (act.FilterProductionteam)
            {
                case ts_DataAddressPlan.CastSelection.DistProd:
                case ts_DataAddressPlan.CastSelection.Production:
                    rbActorsProduction.Checked = true;
                    break;
                case ts_DataAddressPlan.CastSelection.FreeCasting:
                    rbActorsAll.Checked = true;
                    break;
                case ts_DataAddressPlan.CastSelection.Single:
                    rbActorsSeason.Checked = true;
                    break;
                case ts_DataAddressPlan.CastSelection.ContractType:
                    rbContractlist.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Any value other than these three leaves all sex buttons unchecked.
        /// </summary>
        private void ShowSex(ts_DataAddressPlan act)
        {
            PersonFilter.Sex sex = act.FilterSex;
            switch (sex)
            {
                case PersonFilter.Sex.Male:
                    rbMale.Checked = true;
                    break;
                case PersonFilter.Sex.Female:
                    rbFemale.Checked = true;
                    break;
                case PersonFilter.Sex.Both:
                    rbSexBoth.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Fills the sort double list. The target side holds the plan's saved sortings in their
        /// saved order; the source side holds the sortings offered for the cast selection, minus
        /// those. Except compares whole key/value pairs, so a saved sorting is removed from the
        /// source only when its ConvertToString text equals the text GetSortings gives. For
        /// example, offered A, B, C with saved C, A gives source B and target C, A.
        /// </summary>
        private void SetDoubleListSorting(ts_DataAddressPlan act)
        {
            IEnumerable<KeyValuePair<PersonFilter.SortBy, string>> sortings = AddressPlanSorting.GetSortings(act.FilterProductionteam);

            List<PersonFilter.SortBy> activeSorting = act.Settings.Sortings;
            IList<KeyValuePair<PersonFilter.SortBy, string>> active = new List<KeyValuePair<PersonFilter.SortBy, string>>();
            foreach (PersonFilter.SortBy sortBy in activeSorting)
            {
                active.Add(new KeyValuePair<PersonFilter.SortBy, string>(sortBy, sortBy.ConvertToString()));
            }

            IEnumerable<KeyValuePair<PersonFilter.SortBy, string>> available = sortings.Except(active);
            ctrlDoubleListSort.SetSourceItems<KeyValuePair<PersonFilter.SortBy, string>>(available,
                                                                                         k => k.Value
                );
            ctrlDoubleListSort.SetTargetItems(active, k => k.Value);
        }

        /// <summary>
        /// The category tree is not bound; SaveDataSource reads its node names back.
        /// </summary>
        private void SetDoubleListContactCategories(ts_DataAddressPlan plan)
        {
            ctrlContactCategoryTreeView1.ActiveNodeNames = plan.GetContactCategoryNodeNames();
        }

        /// <summary>
        /// Writes the radio buttons and the birthday box back to the current plan. Only a checked
        /// button changes a value, so with no button checked in a group the plan keeps its old
        /// value. The production button maps to Production unless the plan already holds DistProd,
        /// which that button also stands for.
        /// </summary>
        private void UpdateDataSourceFromRadioButtons()
        {
            if (m_isLoading)
            {
                return;
            }

            var act = (ts_DataAddressPlan) bsAddressPlan.Current;

            if (rbFemale.Checked)
            {
                act.FilterSex = PersonFilter.Sex.Female;
            }

            if (rbMale.Checked)
            {
                act.FilterSex = PersonFilter.Sex.Male;
            }

            if (rbSexBoth.Checked)
            {
                act.FilterSex = PersonFilter.Sex.Both;
            }

            if (rbActorsProduction.Checked && act.FilterProductionteam != ts_DataAddressPlan.CastSelection.DistProd)
            {
                act.FilterProductionteam = ts_DataAddressPlan.CastSelection.Production;
            }

            if (rbActorsAll.Checked)
            {
                act.FilterProductionteam = ts_DataAddressPlan.CastSelection.FreeCasting;
            }

            if (rbActorsSeason.Checked)
            {
                act.FilterProductionteam = ts_DataAddressPlan.CastSelection.Single;
            }

            if (rbContractlist.Checked)
            {
                act.FilterProductionteam = ts_DataAddressPlan.CastSelection.ContractType;
            }

            act.FilterWithBirthday = chkWithBirthday.Checked;
        }

        /// <summary>
        /// Replaces Settings.Sortings with the keys on the target side of the double list, in their
        /// listed order. Unlike the radio-button path, it is not guarded by m_isLoading.
        /// </summary>
        private void UpdateDataSourceFromSortingList()
        {
            var list = new List<PersonFilter.SortBy>();
            foreach (var keyValuePair in
                ctrlDoubleListSort.GetTargetItems<KeyValuePair<PersonFilter.SortBy, string>>())
            {
                list.Add(keyValuePair.Key);
            }
            var act = (ts_DataAddressPlan)bsAddressPlan.Current;
            act.Settings.Sortings = list;
        }

        /// <summary>
        /// EndEdit comes first so that pending edits in bound controls reach the plan before it is
        /// saved. A failed plan save only shows a warning; the grids still flush their unsaved
        /// rows, and PlanCols is cleared afterwards.
        /// </summary>
        private void SaveDataSource()
        {
            bsAddressPlan.EndEdit();
            var act = (ts_DataAddressPlan) bsAddressPlan.Current;
            act.Settings.ContactCategoryNodeNames = ctrlContactCategoryTreeView1.ActiveNodeNames;
            string errorString;
            if (!Plan.Save(out errorString))
            {
                m_messageService.ShowWarning(errorString);
            }
            ctrlDataClassGridContent.TrySaveUnsavedData();
            ctrlDataClassGridCols.TrySaveUnsavedData();
            Plan.PlanCols = null;
        }

        /// <summary>
        /// Creates and saves a new column row for the current plan before handing it to the grid.
        /// Its Sort is 5 for the first column, otherwise the largest existing Sort plus 5; for
        /// example, sorts 5, 10, 25 give 30. If saving fails, the warning is shown and e.NewObject
        /// stays unset.
        /// </summary>
        private void AddNewAddressColumn(AddingNewEventArgs e)
        {
            var act = (ts_DataAddressPlan) bsAddressPlan.Current;
            ts_DataAddressColumn dataAddressColumn = m_addressColDAL.GetNew();
            dataAddressColumn.AddressPlan = act;
            if (act.PlanCols.Count == 0)
            {
                dataAddressColumn.Sort = 5;
            }
            else
            {
                dataAddressColumn.Sort = (from aa in act.PlanCols
                                          select aa.Sort).Max() + 5;
            }
            string errorString;
            if (!dataAddressColumn.Save(out errorString))
            {
                m_messageService.ShowWarning(errorString);
            }
            else
            {
                e.NewObject = dataAddressColumn;
            }
        }

        /// <summary>
        /// Same scheme for a content row inside the column selected in the column grid: Sort is 5
        /// when the column is empty, otherwise the maximum plus 5. Saving happens before the grid
        /// receives the row.
        /// </summary>
        private void AddNewAddressContent(AddingNewEventArgs e)
        {
            var selectedAddressColumn = (ts_DataAddressColumn) ctrlDataClassGridCols.SelectedData;
            ts_DataAddressDisplay dataAddressContent = m_addressDisplayDAL.GetNew();
            dataAddressContent.AddressColumn = selectedAddressColumn;
            if (selectedAddressColumn.Content.Count == 0)
            {
                dataAddressContent.Sort = 5;
            }
            else
            {
                dataAddressContent.Sort = (from aa in selectedAddressColumn.Content
                                           select aa.Sort).Max() + 5;
            }
            string errorString;
            if (!dataAddressContent.Save(out errorString))
            {
                m_messageService.ShowWarning(errorString);
            }
            else
            {
                e.NewObject = dataAddressContent;
            }
        }

        /// <summary>
        /// Turns the contract type tree, birthday box, active/inactive filter and contract-type
        /// filter flag on or off together. It is called with false while the production button is
        /// checked.
        /// </summary>
        private void EnableSettings(bool enabled)
        {
            dispoContractTypeTree1.Enabled = enabled;
            chkWithBirthday.Enabled = enabled;
            cboActiveInactive.Enabled = enabled;
            chkShowContractTypeFilter.Enabled = enabled;
        }

        /// <summary>
        /// Saves, then closes with OK. The closing handler then runs and saves a second time only
        /// if Plan.IsDirty is still set.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveDataSource();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs the set-up steps in a fixed order: fill the trees, make sure Plan exists, bind,
        /// choose the grouping list and converter from the cast selection, wire the grids, and
        /// finally show the unbound values.
        /// </summary>
        private void frmAddressPlanSettings_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            ctrlContactCategoryTreeView1.Fill(PersonFilter.CompanyPerson.ContactAndProductionPerson);

            dispoContractTypeTree1.FillTree(ts_Module.Contact, null, true);

            if (Plan == null)
            {
                // A new plan comes from its own data access object on the current connection.
                var addrPlanDal = new ts_DataAddressPlan_C(ts_evt.aktConnection, -100);
                Plan = addrPlanDal.GetNew();
                lblCaption.Text = Properties.Resources.frmAddressPlanSettings_NewAddressplanCaption;
            }
            else
            {
                lblCaption.Text = string.Format(
                    Properties.Resources.frmAddressPlanSettings_EditAddressplanCaption,
                    Plan.Name);
            }

            InitializeDataBindings();

            // The groupings depend on the cast selection read at load, and they are not refreshed
            // when the radio buttons change.
            cboGrouping.DataSource = AddressPlanGrouping.GetGroupings(Plan.FilterProductionteam);

            // Picks the converter for the cast selection along with the content paths on offer.
            InitializeGridCol();

            InitializeGrids();

            ShowData();
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDataSourceFromRadioButtons();
        }

        /// <summary>
        /// Also disables the settings that do not apply while the production button is checked.
        /// </summary>
        private void rbActorsProduction_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDataSourceFromRadioButtons();
            EnableSettings(!rbActorsProduction.Checked);
        }

        /// <summary>
        /// Any close, not just OK, saves the plan when it reports unsaved changes.
        /// </summary>
        private void frmAddressPlanSetings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Plan.IsDirty)
            {
                SaveDataSource();
            }
        }

        /// <summary>
        /// Every change to the chosen sort list is written straight into the plan's settings.
        /// </summary>
        private void ctrlDoubleListSort_TargetListChanged(object sender, EventArgs e)
        {
            UpdateDataSourceFromSortingList();
        }

        private void ctrlDataClassGridCols_AddingNew(object sender, AddingNewEventArgs e)
        {
            AddNewAddressColumn(e);
        }

        private void ctrlDataClassGridContent_AddingNew(object sender, AddingNewEventArgs e)
        {
            AddNewAddressContent(e);
        }

        /// <summary>
        /// Keeps the content grid on the column row the user selects.
        /// </summary>
        private void ctrlDataClassGridCols_SelectedDataChanged(object sender, EventArgs e)
        {
            SetNewDatasourceContent();
        }

        /// <summary>
        /// From here on, radio button and birthday changes are written to the plan.
        /// </summary>
        private void frmAddressPlanSettings_Shown(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                m_isLoading = false;
            }
        }
    }
}
