/*
 * Shows and edits fourteen numeric values, one for each weekday and one for each month, in text
 * boxes that are all bound through the single BindingSource bsWeekdayMonth. The constructor ties
 * each text box to a data-source property by name. Assigning the BindingSource property later
 * switches all fourteen boxes to that object at once. Values are displayed with the N2 format and
 * are written back to the object only when a box validates.
 */
using System.Windows.Forms;


namespace Jalbeno.Budget.Forms.BudgetSettings
{
    public partial class ctrlBugetSettingsWeekdayMonth : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first because it creates bsWeekdayMonth and the text boxes,
        /// and the bindings added below dereference both.
        /// </summary>
        public ctrlBugetSettingsWeekdayMonth()
        {
            InitializeComponent();

            // Each binding maps Text to a data-source property given by string, so the string, not
            // the text box name, decides the target: tbFerbruary writes to February. With
            // formatting enabled and format N2, a value of 1234.5 shows as 1,234.50 under an
            // English culture. Edited text is parsed back and stored when the box validates, for
            // example when it loses focus, not on every keystroke.
            this.tbMonday.DataBindings.Add("Text", this.bsWeekdayMonth, "Monday", true, DataSourceUpdateMode.OnValidation,
                                           null, "N2");
            this.tbTuesday.DataBindings.Add("Text", this.bsWeekdayMonth, "Tuesday", true, DataSourceUpdateMode.OnValidation,
                                            null, "N2");
            this.tbWednesday.DataBindings.Add("Text", this.bsWeekdayMonth, "Wednesday", true,
                                              DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbThursday.DataBindings.Add("Text", this.bsWeekdayMonth, "Thursday", true,
                                             DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbFriday.DataBindings.Add("Text", this.bsWeekdayMonth, "Friday", true, DataSourceUpdateMode.OnValidation,
                                           null, "N2");
            this.tbSaturday.DataBindings.Add("Text", this.bsWeekdayMonth, "Saturday", true,
                                             DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbSunday.DataBindings.Add("Text", this.bsWeekdayMonth, "Sunday", true, DataSourceUpdateMode.OnValidation,
                                           null, "N2");
            this.tbJanuary.DataBindings.Add("Text", this.bsWeekdayMonth, "January", true,
                                            DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbFerbruary.DataBindings.Add("Text", this.bsWeekdayMonth, "February", true,
                                              DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbMarch.DataBindings.Add("Text", this.bsWeekdayMonth, "March", true, DataSourceUpdateMode.OnValidation,
                                          null, "N2");
            this.tbApril.DataBindings.Add("Text", this.bsWeekdayMonth, "April", true, DataSourceUpdateMode.OnValidation,
                                          null, "N2");
            this.tbMay.DataBindings.Add("Text", this.bsWeekdayMonth, "May", true, DataSourceUpdateMode.OnValidation, null,
                                        "N2");
            this.tbJune.DataBindings.Add("Text", this.bsWeekdayMonth, "June", true, DataSourceUpdateMode.OnValidation, null,
                                         "N2");
            this.tbJuly.DataBindings.Add("Text", this.bsWeekdayMonth, "July", true, DataSourceUpdateMode.OnValidation, null,
                                         "N2");
            this.tbAugust.DataBindings.Add("Text", this.bsWeekdayMonth, "August", true, DataSourceUpdateMode.OnValidation,
                                           null, "N2");
            this.tbSeptember.DataBindings.Add("Text", this.bsWeekdayMonth, "September", true,
                                              DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbOctober.DataBindings.Add("Text", this.bsWeekdayMonth, "October", true, DataSourceUpdateMode.OnValidation,
                                            null, "N2");
            this.tbNovember.DataBindings.Add("Text", this.bsWeekdayMonth, "November", true,
                                             DataSourceUpdateMode.OnValidation, null, "N2");
            this.tbDecember.DataBindings.Add("Text", this.bsWeekdayMonth, "December", true,
                                             DataSourceUpdateMode.OnValidation, null, "N2");
        }


        /// <summary>
        /// The setter accepts any object, but the getter returns the BindingSource component itself
        /// rather than the object last assigned, so a caller reading it must go through its
        /// DataSource or Current to reach the data.
        /// </summary>
        public object BindingSource
        {
            set
            {
                // The object becomes the binding source's DataSource, so the text boxes show and
                // edit the object set last.
                this.bsWeekdayMonth.DataSource = value;
            }
            get
            {
                return this.bsWeekdayMonth;
            }
        }
    }
}
