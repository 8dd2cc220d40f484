/*
 * Lets a user edit per-contract scheduling settings for one department at a time. On load, the
 * department combo and the date picker are moved into the toolbar. Choosing a department rebuilds
 * the grid columns to suit that department's module and then loads its contracts. Refreshing or
 * changing the date reloads only the rows, and the columns stay. Every path that replaces columns
 * or rows, and closing the view, first asks the grid to save pending edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Annotations;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;
using TS1 = Jalbeno.DataClasses.Personal;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public partial class frmDienstplanEinstellungen : ViewBase
    {
        #region Constructor

        /// <summary>
        /// Runs after InitializeComponent so these values replace the designer's: the grid gets a
        /// cursor and smart save, and adding and deleting rows are turned off.
        /// </summary>
        public frmDienstplanEinstellungen()
        {
            InitializeComponent();

            this.dg.EnableCursor = true;
            this.dg.AllowDelete = false;
            this.dg.AllowAddNew = false;
            this.dg.EnableSmartSave = true;
        }

        #endregion

        #region Protected Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.lblAbteilung.Text = Properties.Resources.frmDienstplanEinstellungen_DepartmentCaption;
            // The indices count items already inserted. The toolbar starts as department label,
            // refresh button, separator and date label, so the combo lands right after the
            // department label. The date picker then goes to index 4, after the separator and
            // ahead of the date label.
            this.tsMainbar.Items.Insert(1, new ToolStripControlHost(this.cboAbteilung));
            this.tsMainbar.Items.Insert(4, new ToolStripControlHost(this.dtpDatum));

            // Only the current user's departments whose data-entry permission is
            // SQLRight.EditRight are listed, so the grid never loads a department without that
            // right.
            this.cboAbteilung.DataSource = ts_evt.BasicCache.DepartmentOfCurrentUser.Where(a => a.PermissionDataEntry == SQLRight.EditRight).ToList();
        }

        /// <summary>
        /// Adds the columns for the given department but does not clear existing ones, so callers
        /// clear the grid columns first, as cboAbteilung_SelectedIndexChanged does. Name, work area
        /// and position are added for every module; the cycle columns and the optional
        /// default-workgroup column are added only for Perso.
        /// </summary>
        private void Init([NotNull] ts_DataDienstplanArten department)
        {
            Requires.NotNull(department, "department");

            // Only the date label is hidden for other modules; the picker stays in use everywhere,
            // because loading and the name column read its value.
            this.lblDatum.Visible = department.Gruppe.Modul == ts_Module.Perso;

            this.dg.Columns.Add(new UnboundGridColumn("#NAME#", Properties.Resources.frmDienstplanEinstellungen_NameCaption, typeof(string), GetName, null) { Width = 140 });
            // ArbeitsbereicheDataSource computes the work-area choices per row; Voicepitch
            // departments only get a different caption for this column.
            this.dg.Columns.Add(new LookupGridColumn("Arbeitsbereich", department.Gruppe.Modul == ts_Module.Voicepitch ? Properties.Resources.frmDienstplanEinstellungen_VoicepitchColumnCaption : Properties.Resources.frmDienstplanEinstellungen_WorkareaColumnCaption, typeof(ts_DataArbeitsbereich), 140, new GridColumnLookupConfiguration { DisplayMember = "Bezeichnung", ColumnNames = "Bezeichnung", ColumnWidths = "100", AllowNull = false, AutoComplete = true, DynamicDataSource = ArbeitsbereicheDataSource }));
            this.dg.Columns.Add(new GridColumn("PersSort", Properties.Resources.frmDienstplanEinstellungen_PositionCaption, typeof(int), 40));

            if (department.Gruppe.Modul == ts_Module.Perso)
            {
                this.dg.Columns.Add(new LookupGridColumn("Zyklus", Properties.Resources.frmDienstplanEinstellungen_WorkmodelCaption, typeof(ts_DataZyklen), 140, new GridColumnLookupConfiguration { DisplayMember = "ZyklusBez", ColumnNames = "ZyklusBez", ColumnWidths = "100", AllowNull = false, AutoComplete = true, DataSource = ts_evt.BasicCache.GetData_C<ts_DataZyklen_C>(ts_BasicData.Zyklen) }));
                // Unbound column: GetRelDay shows where the row's cycle stands on the picked date,
                // Days supplies the row's choices, and SetRelDay writes the chosen day back into
                // ZyklusWo.
                var relZyklusTag = new UnboundGridColumn("zy", Properties.Resources.frmDienstplanEinstellungen_ShiftOnCaption, typeof(ZyklusComboItem), GetRelDay, SetRelDay) { LookupConfigurationData = new GridColumnLookupConfiguration { DisplayMember = "Display", ColumnNames = "RelZyklusTag,AztBez,ZyklusTag", ColumnWidths = "20,100,20", AllowNull = false, AutoComplete = true, DynamicDataSource = Days } };
                this.dg.Columns.Add(relZyklusTag);
                this.dg.Columns.Add(new GridColumn("ZyklusWo", Properties.Resources.frmDienstplanEinstellungen_DayOfWorkmodelCaption, typeof(int), 40));

                // A workgroup qualifies if it has no module or its module flags include this
                // department's module. If none qualify the column is left out; unlike the other
                // lookups it allows an empty value.
                var abGruppen = ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(ts_BasicData.Workgroup).Where(n => n.Module == ts_Module.None || n.Module.IsFlaggedWith(department.Gruppe.Modul)).ToList();
                if (abGruppen.Count > 0)
                    this.dg.Columns.Add(new LookupGridColumn("StdABGruppe", Properties.Resources.frmDienstplanEinstellungen_DefaultWorkgroupCaption, typeof(ts_DataABGruppe), 140, new GridColumnLookupConfiguration { DisplayMember = "Bezeichnung", ColumnNames = "Bezeichnung", ColumnWidths = "100", AllowNull = true, AutoComplete = true, DataSource = abGruppen }));
            }
        }

        /// <summary>
        /// Per-row lookup source: the work areas of the department that the row's current work area
        /// belongs to, so the choices stay within that department. Rows that are not contracts get
        /// null.
        /// </summary>
        private static object ArbeitsbereicheDataSource(object data)
        {
            var vb = data as TS1.ts_DataPersContractPerso;

            if (vb == null)
                return null;

            return vb.Arbeitsbereich.DienstplanArten.Arbeitsbereiche;
        }

        /// <summary>
        /// Adds the contract period in brackets to the person's name when the contract starts or
        /// ends inside the calendar year of the picked date. A contract starting before that year
        /// and ending after it shows the bare name; rows without a contract give null.
        /// </summary>
        private string GetName(object data)
        {
            var persEinsatz = data as TS1.ts_DataPersContractPerso;

            if (persEinsatz == null || persEinsatz.Vertrag == null) return null;

            Zeitraum z = new Zeitraum(new DateTime(this.dtpDatum.Value.Date.Year, 1, 1), new DateTime(this.dtpDatum.Value.Date.Year, 12, 31));

            if (z.ContainsDate(persEinsatz.Vertrag.Period.Start, false) || z.ContainsDate(persEinsatz.Vertrag.Period.End, false))
                return persEinsatz.Vertrag.PersonName.AddWithBrackets(persEinsatz.Vertrag.Period.PrettyPrint(string.Empty));
            else
                return persEinsatz.Vertrag.PersonName;
        }

        /// <summary>
        /// GetZyklusOffset turns the picked date, the count of ZyklusWochen and the stored ZyklusWo
        /// into a 1-based position in ZyklusWochen; that entry's work-time type name becomes the
        /// label. Returns null when no cycle is defined, leaving the cell empty.
        /// </summary>
        private ZyklusComboItem GetRelDay(object data)
        {
            var persEinsatz = data as TS1.ts_DataPersContractPerso;

            if (persEinsatz == null || persEinsatz.Vertrag == null) return null;

            if (persEinsatz.IsZyklusDefined)
            {
                var relBasisTag = WorkingTimeModelTools.GetZyklusOffset(this.dtpDatum.Value.Date, persEinsatz.Zyklus.ZyklusWochen.Count, persEinsatz.ZyklusWo);

                ZyklusComboItem cbi = new ZyklusComboItem() { AztBez = persEinsatz.Zyklus.ZyklusWochen[relBasisTag - 1].AzTyp.Name, RelZyklusTag = relBasisTag, ZyklusTag = persEinsatz.ZyklusWo };

                return cbi;
            }
            else
                return null;
        }

        /// <summary>
        /// Only ZyklusTag of the chosen item is stored; GetRelDay recomputes the position and label
        /// on every read. A null or non-matching value leaves the row unchanged.
        /// </summary>
        private static void SetRelDay(object data, object value)
        {
            var persEinsatz = data as TS1.ts_DataPersContractPerso;
            var daySelected = value as ZyklusComboItem;

            if (persEinsatz != null && daySelected != null)
                persEinsatz.ZyklusWo = daySelected.ZyklusTag;
        }

        /// <summary>
        /// Builds one item per cycle entry, with ZyklusTag running from 1 to the count of
        /// ZyklusWochen. Each item is labelled with the entry that day maps to on the picked date,
        /// so a four-entry cycle lists days 1 to 4 with their positions. Returns null for rows
        /// without a cycle.
        /// </summary>
        private object Days(object data)
        {
            var contract = data as TS1.ts_DataPersContractPerso;

            if (contract != null && contract.Zyklus != null)
            {
                var zyklus = contract.Zyklus;

                IList<ZyklusComboItem> items = new List<ZyklusComboItem>(zyklus.ZyklusWochen.Count);

                for (int day = 1; day <= zyklus.ZyklusWochen.Count; day++)
                {
                    var relBasisTag = WorkingTimeModelTools.GetZyklusOffset(this.dtpDatum.Value.Date, zyklus.ZyklusWochen.Count, day);
                    items.Add(new ZyklusComboItem() { ZyklusTag = day, AztBez = zyklus.ZyklusWochen[relBasisTag - 1].AzTyp.Name, RelZyklusTag = relBasisTag });
                }

                return items;
            }

            return null;
        }

        /// <summary>
        /// Pending edits are saved before the columns are cleared, because they belong to the
        /// previous department's rows. With no selection the grid is left without columns.
        /// Otherwise Init runs before LoadData, because LoadData appends the copy column after the
        /// columns from Init.
        /// </summary>
        private void cboAbteilung_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.dg.TrySaveUnsavedData();

            this.dg.Columns.Clear();

            var dienstplanArt = (ts_DataDienstplanArten)this.cboAbteilung.SelectedItem;
            if (dienstplanArt == null)
                return;

            Init(dienstplanArt);
            LoadData(dienstplanArt);
        }

        /// <summary>
        /// Loads the department's contracts for the period from the picked date to the end of its
        /// year, including those where it is not the main department, and binds them ordered by
        /// SortKey.
        /// </summary>
        private void LoadData(ts_DataDienstplanArten department)
        {
            this.dg.TrySaveUnsavedData();

            TS1.ts_DataPersContract_C persContracts = new TS1.ts_DataPersContract_C(ts_evt.aktConnection, new TS1.ContractFilter { Period = new Zeitraum(this.dtpDatum.Value.Date, new DateTime(this.dtpDatum.Value.Date.Year, 12, 31)), Department = department, OnlyMainDepartment = false });
            persContracts.LoadPersonen();

            // The copy column is removed and then possibly re-added on every load. Refreshes and
            // date changes therefore never add it twice, and it disappears when no source
            // contracts remain.
            var c = this.dg.Columns.FirstOrDefault(n => n.Name == "CopyShiftFromContract");
            if (c != null)
                this.dg.Columns.Remove(c);

            // Source contracts for copying shifts are the department's contracts in contact
            // categories whose address type is participant; this filter sets no period. The query
            // is skipped when no such category exists.
            var contractFilter = new TS1.ContractFilter { Department = department, ContactCategories = ts_evt.BasicCache.GetData_C<TS1.ts_DataContactCategory_C>(ts_BasicData.ContactCategories).Where(n => n.Adressart == TS1.ts_DataContactCategory.ts_Adressart.Teilnehmer).ToList() };

            if (contractFilter.ContactCategories.Any())
            {
                var contracts = new TS1.ts_DataPersContract_C(ts_evt.aktConnection, contractFilter).ToArray();

                if (contracts.Length > 0)
                    this.dg.Columns.Add(new LookupGridColumn("CopyShiftFromContract", Properties.Resources.frmDienstplanEinstellungen_CopyShiftFromContractCaption, typeof(TS1.ts_DataPersContract), 140, new GridColumnLookupConfiguration { DisplayMember = "PersonName", ColumnNames = "PersonName", ColumnWidths = "100", AllowNull = false, AutoComplete = true, DataSource = contracts }) { Format = "PersonName" });
            }

            // The sortable binding list lets the grid sort rows by column header.
            this.dg.DataSource = new SortableBindingList<TS1.ts_DataPersContractPerso>(persContracts.LoadPersoContract().OrderBy(n => n.SortKey));
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.dg.TrySaveUnsavedData();

            var dienstplanArt = (ts_DataDienstplanArten)this.cboAbteilung.SelectedItem;
            if (dienstplanArt == null) return;

            LoadData(dienstplanArt);
        }

        /// <summary>
        /// Changing the date reloads only the rows; the columns stay. Names, the shift on the date
        /// and the day choices are read again against the new date.
        /// </summary>
        private void dtpDatum_ValueChanged(object sender, EventArgs e)
        {
            this.dg.TrySaveUnsavedData();

            var dienstplanArt = (ts_DataDienstplanArten)this.cboAbteilung.SelectedItem;
            if (dienstplanArt == null) return;

            LoadData(dienstplanArt);
        }

        /// <summary>
        /// Pending edits are saved before the base class decides whether to close, even when force
        /// is set.
        /// </summary>
        public override bool CloseView(bool force)
        {
            this.dg.TrySaveUnsavedData();

            return base.CloseView(force);
        }

        #endregion

        #region ViewNameGenerator

        /// <summary>
        /// A view is named by its Id, with ':' and the module added when the property bag holds
        /// "module". For example, Id X with module Perso gives "X:Perso", so each module gets its
        /// own view name.
        /// </summary>
        public class ViewNameGenerator : IViewNameGenerator
        {
            public string GetViewName(IViewConfiguration viewConfiguration)
            {
                object module;
                if (!viewConfiguration.PropertyBag.TryGetValue("module", out module)) return viewConfiguration.Id;
                return viewConfiguration.Id + ":" + module;
            }
        }

        #endregion

        /// <summary>
        /// Combo item for one cycle day. ZyklusTag is the day that gets stored, RelZyklusTag is the
        /// 1-based position that day maps to on the picked date, and AztBez is the work-time type
        /// name at that position.
        /// </summary>
        private class ZyklusComboItem
        {
            public int ZyklusTag { get; set; }
            public string AztBez { get; set; }
            public int RelZyklusTag { get; set; }

            public string Display
            {
                get
                {
                    // For example, RelZyklusTag 3 with AztBez Night displays "3: Night".
                    return this.RelZyklusTag + ": " + this.AztBez;
                }
            }

            public override string ToString()
            {
                return this.Display;
            }

            /// <summary>
            /// The hash is derived only from ZyklusTag, and Equals compares nothing else.
            /// </summary>
            public override int GetHashCode()
            {
                return this.ZyklusTag.GetHashCode();
            }

            /// <summary>
            /// Two items are equal when their ZyklusTag matches. As a result, the item built by
            /// GetRelDay matches the entry for the same day in the list from Days, even though they
            /// are separate objects.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                if (!(obj is ZyklusComboItem))
                    return false;

                return this.GetHashCode() == obj.GetHashCode();
            }
        }
    }
}
