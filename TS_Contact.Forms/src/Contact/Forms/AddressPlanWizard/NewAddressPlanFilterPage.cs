using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms.WinFormsWizard;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Contact.Forms.AddressPlanWizard {
    /// <summary>
    /// Wizard-Seite für Filterfestlegungen von Personen in einem neuen Adressenplan.
    /// </summary>
    public partial class NewAddressPlanFilterPage : WinFormsWizardPageBase {
        /// <summary>
        /// Initialisiert ein neues NewAddressPlanFilterPage-Objekt mit der vorhergehenden Seite <paramref name="previous"/>.
        /// </summary>
        public NewAddressPlanFilterPage(IWizardPage previous) : base(previous) {
            // The designer must create the controls and bsData before InitializeDataBindings
            // attaches bindings to them.
            InitializeComponent();
            InitializeDataBindings();
        }
        /// <summary>
        /// Datenbindung initialisieren für die Wizard-Steuerelemente.
        /// </summary>
        private void InitializeDataBindings() {
            // Binding to the type only fixes the property list; the actual plan object is added to
            // bsData in the Load handler, once the page belongs to a wizard.
            bsData.DataSource = typeof(ts_DataAddressPlan);

            cboActiveInactive.DataSource = ts_Tools.EnumToList<FilterActiveInactivePersons>();
            cboActiveInactive.ColumnNames = nameof(KeyValuePair<FilterActiveInactivePersons, String>.Value);
            cboActiveInactive.DisplayMember = nameof(KeyValuePair<FilterActiveInactivePersons, String>.Value);
            cboActiveInactive.ValueMember = nameof(KeyValuePair<FilterActiveInactivePersons, String>.Key);
            // The active/inactive box binds SelectedValue like contract and gender, so the plan
            // property receives the Key of the selected list entry.
            cboActiveInactive.DataBindings.Add(nameof(cboActiveInactive.SelectedValue), bsData, nameof(ts_DataAddressPlan.ActiveInactivePersons));

            var contractTypes = ts_Tools.EnumToList<ts_DataAddressPlan.ContractType>();
            cboContract.DataSource = contractTypes;
            cboContract.ColumnNames = nameof(KeyValuePair<FilterActiveInactivePersons, String>.Value);
            cboContract.DisplayMember = nameof(KeyValuePair<FilterActiveInactivePersons, String>.Value);
            cboContract.ValueMember = nameof(KeyValuePair<FilterActiveInactivePersons, String>.Key);
            cboContract.DataBindings.Add(nameof(cboContract.SelectedValue), bsData, nameof(ts_DataAddressPlan.FilterGuest));

            var sexList = ts_Tools.EnumToList<PersonFilter.Sex>();
            cboGender.DataSource = sexList;
            cboGender.ColumnNames = nameof(KeyValuePair<FilterActiveInactivePersons, String>.Value);
            cboGender.DisplayMember = nameof(KeyValuePair<FilterActiveInactivePersons, String>.Value);
            cboGender.ValueMember = nameof(KeyValuePair<FilterActiveInactivePersons, String>.Key);
            // Formatting is enabled only for the gender binding, so value conversion between the
            // Key and FilterSex applies here and not to the other boxes.
            cboGender.DataBindings.Add(nameof(cboGender.SelectedValue), bsData, nameof(ts_DataAddressPlan.FilterSex), true);

            chkWithBirthday.DataBindings.Add("Checked", bsData, nameof(ts_DataAddressPlan.FilterWithBirthday));
        }
        /// <summary>
        /// Adressenplan-Objekt dieser Wizard-Seite, der vom Wizard verwendet wird, ggf. <c>null</c>.
        /// </summary>
        private ts_DataAddressPlan Plan => (Wizard as NewAddressPlanWizard)?.Plan;
        /// <inheritdocs/>
        /// <remarks>
        /// Liefert in der Implementierung immer <see cref="NewAddressPlanColumnsPage"/>.
        /// </remarks>
        public override IWizardPage NextPage {
            get {
                // The tree view has no data binding, so its checked categories are copied into the
                // plan each time the next page is requested.
                UpdateDataSourceFromList();
                return new NewAddressPlanColumnsPage(this);
            }
        }
        /// <inheritdocs/>
        public override String PageCaption => Contact.Forms.Properties.Resources.NewAddressPlanFilterPage_PageCaption;
        /// <inheritdocs/>
        public override String PageDescription => Contact.Forms.Properties.Resources.NewAddressPlanFilterPage_PageDescription;
        /// <summary>
        /// Update data source from the contact category tree view.
        /// </summary>
        private void UpdateDataSourceFromList() {
            // Plan is null when the page is not hosted by a NewAddressPlanWizard, and this line
            // then throws.
            Plan.Settings.ContactCategoryNodeNames = ctrlContactCategoryTreeView1.ActiveNodeNames;
        }
        /// <summary>
        /// Lädt ein neues Source-Objekt des Adreßplans in die Bindings der Wizard-Controls.
        /// </summary>
        private void NewAddressPlanFilterPage_Load(Object sender, EventArgs e) {
            // The plan must be in bsData before the controls read from it, otherwise the bound
            // controls show no values.
            bsData.Add(Plan);
            SetDoubleListContactCategories(Plan);
            // Despite its name, isTeam is false exactly when only the production team is selected;
            // every control on the page, the tree view included, is then disabled.
            var isTeam = !(Plan.FilterProductionteam == ts_DataAddressPlan.CastSelection.ONLY_PRODUCTIONTEAM);
            foreach (Control control in this.Controls) {
                control.Enabled = isTeam;
            }
        }
        private void SetDoubleListContactCategories(ts_DataAddressPlan act) {
            ctrlContactCategoryTreeView1.ActiveNodeNames = Plan.Settings.ContactCategoryNodeNames;
        }
    }
}
