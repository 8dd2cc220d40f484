/*
 * Creates or edits one monthly time-account record in a dialog. The constructor fills the lookup
 * lists and binds each editor to a binding source that holds a single record. Callers then pass
 * the contracts through SetContracts and the record through the ZeitkontoMonat setter, which also
 * decides which fields stay editable. Saving checks the required fields before calling the
 * record's own Save. Closing the form offers to save unsaved changes or rolls them back, and sets
 * DialogResult to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Forms
{
    public partial class frmZeitkontenMonatDetails : Form
    {
        readonly IMessageService m_messageService;

        public frmZeitkontenMonatDetails()
        {
            InitializeComponent();

            // The resolved message service shows every warning and question in this form.
            m_messageService = Dependency.Resolve<IMessageService>(null);

            // Dropdown-Datasource initialisieren...
            cboTimeAccount.SetData("Name", ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.Zeitkonten));

            // The contract list shows only the PersonName column, with no header. No ValueMember
            // is set, so the selected contract object itself becomes the EditValue bound to
            // Contract.
            cboContract.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PersonName"));
            cboContract.Properties.ShowHeader = false;
            cboContract.Properties.DisplayMember = "PersonName";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)cboContract.Properties).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            // The type list is fed key/value pairs from the enum. Key is stored in ZmType and
            // Value is shown.
            cboZmType.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
            cboZmType.Properties.ShowHeader = false;
            cboZmType.Properties.ValueMember = "Key";
            cboZmType.Properties.DisplayMember = "Value";
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)cboZmType.Properties).AllowNullInput = DevExpress.Utils.DefaultBoolean.False;

            // Datengebundene Controls
            bsData.DataSource = typeof(ts_DataZeitkontenMonat);

            kwMonthPicker2.DataBindings.Add("YearMonth", bsData, "YearMonth");

            cboTimeAccount.DataBindings.Add("EditValue", bsData, "TimeAccount");
            cboZmType.DataBindings.Add("EditValue", bsData, "ZmType");
            cboContract.DataBindings.Add("EditValue", bsData, "Contract");
            txtNote.DataBindings.Add("Text", bsData, "Note");
            chkIsManualEntry.DataBindings.Add("Checked", bsData, "IsManualEntry");
            // The text is formatted with N2 and written back only when the control validates, so
            // 7.5 shows as 7.50. A null value shows as empty text.
            txtWert.DataBindings.Add("Text", bsData, "ManualValue", true, DataSourceUpdateMode.OnValidation, string.Empty, "N2");

            tsbSaveClose.Image = ImageResources.Save;
        }

        public ts_DataZeitkontenMonat ZeitkontoMonat
        {
            // Returns null until the setter has run. Save and FormClosing dereference this result,
            // so a record must be assigned before the dialog is used.
            get { return bsData.Count > 0 ? (ts_DataZeitkontenMonat) bsData[0] : null; }
            set
            {
                // Clearing first keeps exactly one record in the binding source, at index 0, which
                // the getter relies on.
                bsData.Clear();

                // None is never offered because Save rejects it.
                IEnumerable<KeyValuePair<ts_DataZeitkontenMonat.eZmType, string>> types = ts_Tools.EnumToList<ts_DataZeitkontenMonat.eZmType>().Where(n => n.Key != ts_DataZeitkontenMonat.eZmType.None);
                
                bsData.Add(value);

                if (value.IsNew)
                {
                    // A new record with an unset month defaults to the current year and month.
                    if (value.YearMonth.Year == 0)
                    {
                        value.YearMonth = new YearMonth(DateTime.Now.Year, DateTime.Now.Month);
                    }

                    cboContract.Enabled = true;
                    cboTimeAccount.Enabled = true;
                    cboZmType.Enabled = true;
                    kwMonthPicker2.Enabled = true;
                    chkIsManualEntry.Enabled = true;
                }
                else
                {
                    // An existing SummiertUIT record also locks its type, value and manual flag.
                    // The note stays editable.
                    if (value.ZmType == ts_DataZeitkontenMonat.eZmType.SummiertUIT)
                    {
                        cboZmType.Enabled = false;
                        txtWert.Enabled = false;
                        chkIsManualEntry.Enabled = false;
                    }

                    cboContract.Enabled = false;
                    cboTimeAccount.Enabled = false;
                    kwMonthPicker2.Enabled = false;
                }

                // SummiertUIT is removed only while the type can be chosen, so users can't select
                // it. When the type is locked, the option stays in the list so the existing value
                // can still be displayed.
                if (cboZmType.Enabled)
                {
                    types = types.Where(n => n.Key != ts_DataZeitkontenMonat.eZmType.SummiertUIT);
                }

                cboZmType.Properties.DataSource = types.ToList();
            }
        }

        public void SetContracts(IList<ts_DataPersContract> contracts)
        {
            cboContract.Properties.DataSource = contracts;
        }

        private void tsbSaveClose_Click(object sender, EventArgs e)
        {
            if(Save())
            {
                Close();
            }
        }

        private bool Save()
        {
            // Pushes pending control edits into the record before the checks read it.
            this.bsData.EndEdit();

            // A year of 1900 or less is treated as no month selected.
            if( ZeitkontoMonat.Contract == null || ZeitkontoMonat.YearMonth.Year <= 1900 || ZeitkontoMonat.TimeAccount == null || ZeitkontoMonat.ZmType == ts_DataZeitkontenMonat.eZmType.None)
            {
                m_messageService.ShowWarning(Properties.Resources.frmZeitkontenMonatDetails_MissingInformationMessage);
                return false;
            }

            string error;
            if(!ZeitkontoMonat.Save(out error))
            {
                m_messageService.ShowWarning(error, Properties.Resources.frmZeitkontenMonatDetails_SaveFailedCaption );
                return false;
            }

            return true;
        }

        private void frmZeitkontenMonatDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The result stays OK unless the user discards the changes below.
            this.DialogResult = DialogResult.OK;

            bsData.EndEdit();

            if (ZeitkontoMonat.IsDirty)
            {
                if (m_messageService.AskYesNoQuestion(Properties.Resources.frmZeitkontenMonatDetails_SaveQuestionMessage, Properties.Resources.frmZeitkontenMonatDetails_SaveFailedCaption) == MessageServiceResult.Yes)
                {
                    if (!Save())
                    {
                        // Cancelling the close keeps the dialog open after a failed save so the
                        // input can be corrected.
                        e.Cancel = true;
                    }
                }
                else
                {
                    // Rolls back the edits and reports Cancel to the caller.
                    ZeitkontoMonat.RejectChanges();
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }
    }
}
