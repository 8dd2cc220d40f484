/*
 * Collects options for printing contracts: a period, an optional production from the seasons
 * overlapping that period, contract statuses, tree filters and a set of checkboxes. On Load the
 * period list is built from the season cache, the status list is filled and preselected, and the
 * checkboxes and trees are bound to a PrintContractSettings object taken from the global settings.
 * These bindings write every change straight into that object, and closing the form stores it back
 * as the global setting. Errors raised in the OK handler are shown through the message service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using static System.Windows.Forms.Cursors;
using static System.Windows.Forms.DataSourceUpdateMode;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Budget.Forms
{
    public partial class PrintDispoContractsDialog : Form
    {
        /// <summary>
        /// This is resolved in LoadSettingsSetBindings during Load, so SaveSetings depends on Load
        /// having run before the form closes.
        /// </summary>
        private ISettingsService m_settingService;

        private PrintContractSettings m_settings;

        /// <summary>
        /// The production lookup shows only the Titel column, has no header, and shows a hint text
        /// while nothing is chosen.
        /// </summary>
        public PrintDispoContractsDialog()
        {
            InitializeComponent();
            cboProduction.Properties.DisplayMember = "Titel";
            cboProduction.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Titel"));
            cboProduction.Properties.ShowHeader = false;
            cboProduction.Properties.NullText = Properties.Resources.PrintDispoContractsDialog_ProductionsHintText;
        }

        private void frmPrintContract_Load(object sender, EventArgs e)
        {
            ts_DataSpielzeit[] seasons = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeit).ToArray();

            // Example: for one season from 2023 to 2024 and another from 2024 to 2025, the list
            // becomes calendar 2023, the first season, calendar 2024, the second season, and then
            // calendar 2025.
            IList<Zeitraum> periods = new List<Zeitraum>(seasons.Length * 2);
            if (seasons.Length > 0)
            {
                periods.Add(new Zeitraum(new DateTime(seasons[0].Start.Year, 1, 1), new DateTime(seasons[0].Start.Year, 12, 31)) { Caption = seasons[0].Start.Year.ToString() });
            }
            foreach (var season in seasons)
            {
                periods.Add(season.Period);
                periods.Add(new Zeitraum(new DateTime(season.Ende.Year, 1, 1), new DateTime(season.Ende.Year, 12, 31)) { Caption = season.Ende.Year.ToString() });
            }

            // Agency sales tax can only be ticked while the agency option is checked.
            chkWithAgencySalesTaxe.DataBindings.Add("Enabled", chkWithAgency, "Checked");

            periodPicker1.Periods = periods;
            periodPicker1.SelectPeriod(DateTime.Today);
            lstContractStatus.ValueMember = "Value";
            lstContractStatus.DisplayMember = "Name";
            // index tracks each item's position in Items, so SetSelected marks the item just
            // added. Every status except the ContractMissing type starts out selected.
            int index = 0;
            foreach (ts_DataPersContractStatus item in ts_evt.BasicCache.GetData_C<ts_DataPersContractStatus_C>(ts_BasicData.Vertragsstatus))
            {
                lstContractStatus.Items.Add(item);
                if (item.StatusTyp != ts_DataPersContractStatus.ContractStatusTyp.ContractMissing)
                {
                    lstContractStatus.SetSelected(index, true);
                }
                index++;
            }
            ctrlPerContractType.NodeEnsembleVisible = true;
            ctrlPerContractType.NodeNoContractVisible = false;
            ctrlPerContractType.FillContractTypes(ts_Module.Dispo);

            LoadSettingsSetBindings();
        }

        private void LoadSettingsSetBindings()
        {
            m_settingService = Dependency.Resolve<ISettingsService>();
            // Default settings are used when no global setting is stored yet.
            m_settings = m_settingService.GetGlobalSetting<PrintContractSettings>() ?? new PrintContractSettings();
            // With OnPropertyChanged each change reaches m_settings at once rather than on
            // validation, so the object is current whenever it is saved.
            chkWithAgency.DataBindings.Add("Checked", m_settings, "WithAgency", true, OnPropertyChanged);
            chkWithChages.DataBindings.Add("Checked", m_settings, "WithChages", true, OnPropertyChanged);
            chkWithAgencySalesTaxe.DataBindings.Add("Checked", m_settings, "WithAgencySalesTax", true, OnPropertyChanged);
            chkWithFeeSalesTaxe.DataBindings.Add("Checked", m_settings, "WithFeeSalesTax", true, OnPropertyChanged);
            chkWithSocialCost.DataBindings.Add("Checked", m_settings, "WithSocialCost", true, OnPropertyChanged);
            chkWithMonthlyFee.DataBindings.Add("Checked", m_settings, "WithMonthlyFee", true, OnPropertyChanged);
            chkUseDateMaturity.DataBindings.Add("Checked", m_settings, "UseDateMaturity", true, OnPropertyChanged);
            chkCalculatedGuestFee.DataBindings.Add("Checked", m_settings, "WithCalculatedGuestFee", true, OnPropertyChanged);
            ctrlRoleTypeTreeView1.DataBindings.Add("ActiveNodeNames", m_settings, "RoleTypeNames", true, OnPropertyChanged);
            ctrlPerContractType.DataBindings.Add("ActiveNodeNames", m_settings, "ContractTypeNames", true, OnPropertyChanged);
            ctrlCastContractStatusTreeView1.DataBindings.Add("ActiveNodeNames", m_settings, "CastContractStatusNames", true, OnPropertyChanged);
        }

        private void SaveSetings()
        {
            m_settingService.SetGlobalSetting(m_settings);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = WaitCursor;

                ts_DataPersContractStatus[] contractStatus = new ts_DataPersContractStatus[lstContractStatus.SelectedItems.Count];
                for (int i = 0; i < lstContractStatus.SelectedItems.Count; i++)
                {
                    contractStatus[i] = (ts_DataPersContractStatus)lstContractStatus.SelectedItems[i];
                }

                if (cboProduction.EditValue != null)
                {
                    List<ts_DataStueck> productions =
                        new List<ts_DataStueck>(new[] { (ts_DataStueck)cboProduction.EditValue });
                }
            }
            catch (Exception ex)
            {
                // The user sees the exception instead of having it escape the click handler.
                var messageService = Dependency.Resolve<IMessageService>();
                messageService.ShowError(ex);
            }
            finally
            {
                // The cursor is reset here so it is restored even after an error was shown.
                Cursor = Default;
            }
        }

        private void periodPicker1_PeriodChanged(object sender, PeriodChangedEventArgs e)
        {
            // Each period change reloads the production list with the productions of the seasons
            // that overlap the selected period.
            cboProduction.Properties.DataSource = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter {Seasons = ts_DataSpielzeit_C.GetOverlappingSeasons(periodPicker1.Value)});
        }

        private void PrintDispoContractsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The settings are saved on every close, whether or not OK was pressed, so the current
            // choices are stored as the global setting.
            SaveSetings();
        }


        private void chkCalculatedGuestFee_CheckedChanged(object sender, EventArgs e)
        {
            lstContractStatus.Enabled = !chkCalculatedGuestFee.Checked;
            ctrlPerContractType.Enabled = !chkCalculatedGuestFee.Checked;
            ctrlCastContractStatusTreeView1.Enabled = !chkCalculatedGuestFee.Checked;
        }
    }
}
