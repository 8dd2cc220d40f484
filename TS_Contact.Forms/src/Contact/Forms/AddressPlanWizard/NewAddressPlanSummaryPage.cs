using System;
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms.WinFormsWizard;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Contact.Forms.AddressPlanWizard {
    /// <summary>
    /// Wizard-Seite für die Zusammenfassung aller Adressenplan-Daten.
    /// </summary>
    public partial class NewAddressPlanSummaryPage : WinFormsWizardPageBase {
        /// <summary>
        /// Initialisiert ein neues NewAddressPlanSummaryPage-Objekt mit der vorhergehenden Seite <paramref name="previous"/>.
        /// </summary>
        public NewAddressPlanSummaryPage(IWizardPage previous) : base(previous) {
            InitializeComponent();
        }
        /// <summary>
        /// Adressenplan-Objekt dieser Wizard-Seite, der vom Wizard verwendet wird, ggf. <c>null</c>.
        /// </summary>
        private ts_DataAddressPlan Plan => (Wizard as NewAddressPlanWizard)?.Plan;
        /// <inheritdocs/>
        /// <remarks>
        /// Liefert in der Implementierung immer <c>null</c>, da die Zusammenfassungs-Seite immer die letzte einer beliebigen Seitenabfolge ist.
        /// </remarks>
        public override IWizardPage NextPage => null;
        /// <inheritdocs/>
        public override String CustomNextCaption => Contact.Forms.Properties.Resources.NewAddressPlanSummaryPage_NextFinishCaption;
        /// <inheritdocs/>
        public override String PageCaption => Contact.Forms.Properties.Resources.NewAddressPlanSummaryPage_PageCaption;
        /// <inheritdocs/>
        public override String PageDescription => Contact.Forms.Properties.Resources.NewAddressPlanSummaryPage_PageDescription;
        /// <summary>
        /// Lädt die angegebenen Datenwerte der agezeigten Seite des Adressenplans.
        /// </summary>
        private void NewAddressPlanSummaryPage_Load(Object sender, EventArgs e) {
            // The designer caption text is kept as a prefix, so the plan header is appended to it,
            // e.g. "Header:" becomes "Header: Spring".
            lblHeaderCaption.Text = $"{lblHeaderCaption.Text} {Plan.Header}";
            lblNameCaption.Text = $"{lblNameCaption.Text} {Plan.Name}";
            // Filter values appear as "- " followed by their text from ConvertToString.
            lblActiveInactive.Text = $"- {Plan.ActiveInactivePersons.ConvertToString()}";
            lblContractType.Text = $"- {Plan.FilterGuest.ConvertToString()}";
            lblSex.Text = $"- {Plan.FilterSex.ConvertToString()}";
            // The birthday label carries fixed text and is only shown when the birthday filter is
            // set.
            lblWithBirthday.Visible = Plan.FilterWithBirthday;
            // Columns are joined with a newline plus "- ", so two columns give "- A" and "- B" on
            // separate lines; with no columns the label shows only "- ".
            lblColumns.Text = $"- {Plan.PlanCols.JoinToString($"{Environment.NewLine}- ", a => a.ColumnCaption)}";
        }
    }
}
