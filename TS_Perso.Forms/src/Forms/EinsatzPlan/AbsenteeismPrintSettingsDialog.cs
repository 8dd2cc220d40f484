/*
 * Lets the user edit an AbsenteeismPrintSettings object through page, column-width and font
 * controls bound to one BindingSource. The constructor creates the bindings against the type. The
 * PrintSettings setter then puts the actual instance into the source. OK commits pending edits
 * before closing with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public partial class AbsenteeismPrintSettingsDialog : Form
    {
        private AbsenteeismPrintSettings m_printSettings;

        public AbsenteeismPrintSettingsDialog()
        {
            InitializeComponent();
            InitializeDataBinding();
        }

        private void InitializeDataBinding()
        {
            // Setting the type as the data source lets the property bindings below be created
            // before any settings instance exists.
            this.bindingSource.DataSource = typeof(AbsenteeismPrintSettings);
            this.pageSettingsControl.DataBindings.Add("PageValue", this.bindingSource, "PageSettings");
            this.txtDatesColumnWidth.DataBindings.Add("EditValue", this.bindingSource, "DatesColumnWidth");
            this.txtPersonsColumnWidth.DataBindings.Add("EditValue", this.bindingSource, "PersonsColumnWidth");
            this.txtSumsColumnWidth.DataBindings.Add("EditValue", this.bindingSource, "SumsColumnWidth");
            this.fiDefault.DataBindings.Add("Value", this.bindingSource, "DefaultFont");
            this.fiDepartments.DataBindings.Add("Value", this.bindingSource, "DepartmentsFont");
            this.fiPersons.DataBindings.Add("Value", this.bindingSource, "PersonsFont");
            this.fiDates.DataBindings.Add("Value", this.bindingSource, "DatesFont");
            this.fiSums.DataBindings.Add("Value", this.bindingSource, "SumsFont");
            this.fiSumValues.DataBindings.Add("Value", this.bindingSource, "SumValuesFont");
        }

        public AbsenteeismPrintSettings PrintSettings
        {
            get { return this.m_printSettings; }
            set 
            { 
                this.m_printSettings = value;
                // Clearing first keeps a single item in the source, so the bound controls show the
                // newly assigned object.
                bindingSource.Clear();
                bindingSource.Add(value);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // EndEdit commits values still pending in the bound controls to the settings object
            // before the caller reads PrintSettings.
            this.bindingSource.EndEdit();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
