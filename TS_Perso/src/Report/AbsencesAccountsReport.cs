using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.C1DocumentRenderer;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;
using C1.C1Preview;
using Jalbeno.Framework.C5;

namespace Jalbeno.Perso.Report
{
    /// <summary>
    /// Report showing all remaining account values for employees.
    /// </summary>
    public class AbsencesAccountsReport : IReport, INotifyPropertyChanged
    {
        private readonly ISettingsService m_settingsService;
        private readonly Lazy<AbsencesAccountsReportSettingsControl> m_settingsControl;
        private readonly AbsencesAccountsReportSettingsModel m_settings;

        public AbsencesAccountsReport(ISettingsService settingsService)
        {
            m_settingsService = settingsService;

            // Only absence types flagged IsAbsend are offered, and their accounts are
            // de-duplicated so that types sharing an account appear once. Accounts whose formula
            // is IsAbsenceInFormulaValue are excluded from the choice.
            var accounts = ts_evt.BasicCache.GetData_C<ts_DataAZTypen_C>(ts_BasicData.AzTyp)
                .Where(n => n.IsAbsend && n.TimeAccount.Formula != ts_DataZeitkonten.eFormula.IsAbsenceInFormulaValue)
                .Select(n => n.TimeAccount).Distinct().ToList();
            
            m_settings = new AbsencesAccountsReportSettingsModel();
            foreach (ts_DataZeitkonten account in accounts)
            {
                // Every offered account starts unselected; LoadSettings later sets the saved ones
                // to true.
                m_settings.Accounts.Add(account, false);
            }

            // The control is created lazily but shares m_settings, so a ticked box changes the
            // same dictionary that the report reads.
            m_settingsControl = new Lazy<AbsencesAccountsReportSettingsControl>(() =>
                                                                               new AbsencesAccountsReportSettingsControl() {Settings = m_settings});
        }

        /// <summary>
        /// Not used.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

        /// <summary>
        /// Not used.
        /// </summary>
        public event EventHandler SettingChanged { add { } remove { } }

        /// <summary>
        /// Name of the report.
        /// </summary>
        public string Name { get { return Resources.AbsencesAccountsReport_Name; } }

        /// <summary>
        /// Whether the report is currently blocked because it's creating a report have been called.
        /// </summary>
        public bool IsBusy { get; private set; }

        /// <summary>
        /// Always true.
        /// </summary>
        public bool AllowYearSeasonSelection
        {
            get { return true; }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        public bool AllowOnlyYearSeasonSelection
        {
            get { return true; }
        }

        /// <summary>
        /// Creates a report document for the specified period and employees.
        /// </summary>
        /// <param name="period">Report period.</param>
        /// <param name="contracts">Employees for whom to create the report.</param>
        /// <param name="caption">Caption of the dialog asking the user for report arguments.</param>
        /// <returns>C1PrintDocument of the report that can be printed or exported by the user.</returns>
        /// <remarks>Used by ts_DlgReports.</remarks>
        public C1PrintDocument GetDocument(ReportPeriod period, IList<ts_DataPersContract> contracts, string caption)
        {
            // The finally block resets IsBusy even when building the document throws, so the
            // dialog never stays blocked.
            IsBusy = true;
            try
            {
                TsDocument doc = CreateTsDocument(period.Period, contracts);

                C1PrintDocument printDocument = new C1PrintDocument();
                doc.RenderDocument(new C1RendererFactory(printDocument));
                return printDocument;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Creates TsDocument for all passed employees between the passed dates.
        /// </summary>
        /// <param name="period">Period to create report for.</param>
        /// <param name="contracts">Employees to create report for.</param>
        /// <returns>TsDocument.</returns>
        private TsDocument CreateTsDocument(Zeitraum period, IList<ts_DataPersContract> contracts)
        {
            // Only accounts ticked in the settings are reported, in dictionary order. The same
            // filter is used again in CreatePage, so rows and loaded data stay aligned.
            List<ts_DataZeitkonten> accounts = m_settings.Accounts.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();

            var urlaubReportService = Jalbeno.Core.InversionOfControl.Dependency.Resolve<UrlaubsReportData>();
            urlaubReportService.Zeitkonten.AddRange(accounts);
            // With empty entries turned on, the planned-days data includes employees and accounts
            // that have no absences, so each contract can still get a page.
            urlaubReportService.AddEmptyEntries = true;

            var personData = urlaubReportService.FetchData(contracts, period, m_settings.UseBrokenCountAlgorithm);
            var timeAccountData = LoadTimeAccountData(period, contracts, accounts);
            
            TsDocument document = CreateDocument(period, personData, timeAccountData);

            return document;
        }

        /// <summary>
        /// Loads and sets the balance of time accounts at year close to the entitlement value.
        /// </summary>
        /// <param name="period">Period to load data for.</param>
        /// <param name="contracts">Contracts to load data for.</param>
        /// <param name="accounts">Accounts that have been selected for the report.</param>
        private static Dictionary<ts_DataPersContract, Dictionary<ts_DataZeitkonten, double>> LoadTimeAccountData(Zeitraum period, IEnumerable<ts_DataPersContract> contracts, List<ts_DataZeitkonten> accounts)
        {
            Dictionary<ts_DataPersContract, Dictionary<ts_DataZeitkonten, double>> timeAccountData = new Dictionary<ts_DataPersContract, Dictionary<ts_DataZeitkonten, double>>();

            // The grouping is by DienstplanArten because year closes are defined per department.
            // This needs every contract to have a non-null ContractPerso and Arbeitsbereich.
            IEnumerable<IGrouping<ts_DataDienstplanArten, ts_DataPersContract>> contractsGroupedByDepartment = contracts.GroupBy(
                       c => c.ContractPerso.Arbeitsbereich.DienstplanArten);

            foreach(IGrouping<ts_DataDienstplanArten, ts_DataPersContract> grouping in contractsGroupedByDepartment)
            {
                List<ts_DataPersContract> contractsOfDepartment = grouping.ToList();
                // Accounts whose formula is YearCloseValue are loaded as one batch and all other
                // accounts as a second batch. Each batch looks up its own year close from its
                // first account, so mixing the two would apply one account's close settings to the
                // other.
                List<ts_DataZeitkonten> calculableAccounts = accounts.Where(a => a.Formula == ts_DataZeitkonten.eFormula.YearCloseValue).ToList();
                LoadTimeAccountData(period, calculableAccounts, 
                    ts_DataZeitkonten.eFormula.YearCloseValue, grouping.Key, 
                    contractsOfDepartment, timeAccountData);

                // Every non-YearCloseValue account is passed with the AbsenceSum formula, whatever
                // its own formula is.
                List<ts_DataZeitkonten> absenceAccounts = accounts.Where(a => a.Formula != ts_DataZeitkonten.eFormula.YearCloseValue).ToList();
                LoadTimeAccountData(period, absenceAccounts, 
                    ts_DataZeitkonten.eFormula.AbsenceSum, grouping.Key, 
                    contractsOfDepartment, timeAccountData);
            }
            
            return timeAccountData;
        }

        /// <summary>
        /// Loads the time account data of a specific formula of the account.
        /// </summary>
        /// <param name="period">Period in which the account values are to be selected.</param>
        /// <param name="accounts">Accounts for which to load data.</param>
        /// <param name="closingFormula">Formula to load data for.</param>
        /// <param name="department">The department in which the contracts are working; used to find the YearClose of the account.</param>
        /// <param name="contractsOfDepartment">The contracts in the department for which data is to be loaded.</param>
        /// <param name="timeAccountData">Dictionary to which to write the found values.</param>
        private static void LoadTimeAccountData(Zeitraum period, 
            List<ts_DataZeitkonten> accounts,
            ts_DataZeitkonten.eFormula closingFormula, 
            ts_DataDienstplanArten department, List<ts_DataPersContract> contractsOfDepartment, 
            Dictionary<ts_DataPersContract, Dictionary<ts_DataZeitkonten, double>> timeAccountData)
        {
            // Returning early on empty input avoids calling accounts.First() on an empty list and
            // skips a pointless query.
            if (accounts.Count == 0 || contractsOfDepartment.Count == 0)
            {
                return;
            }
            
            // Only the first account's YearCloseType and WoAbrechnung pick the year close, so
            // every account in this batch is assumed to share them. If the department has no
            // period of that type containing the period start, nothing is written, and these
            // accounts show an entitlement of 0 on the page.
            ts_DataJahresabschluss yearCloseOfPeriod = department.Periods.FirstOrDefault(n => n.YearCloseType == accounts.First().YearCloseType
                     && n.PeriodMonth.GetPeriod(accounts.First().WoAbrechnung).ContainsDate(period.Start));
            if (yearCloseOfPeriod == null)
            {
                return;
            }

            // This spans from the first month of the year close up to the month of the period end.
            // For example, a close starting 2023-04 and a period ending in 2023-12 sums the nine
            // months 04 to 12.
            PeriodMonth yearOfPeriod = new PeriodMonth(yearCloseOfPeriod.VonYearMonth, new YearMonth(period.End));
            var timeAccountMonthQuery = new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, yearOfPeriod, 
                    contractsOfDepartment, accounts, new[]
                                                    {
                                                        ts_DataZeitkontenMonat.eZmType.Balance,
                                                        ts_DataZeitkontenMonat.eZmType.CorrectedBalance,
                                                        ts_DataZeitkontenMonat.eZmType.ManualCorrection
                                                    });
            // The query result is grouped by contract and then by account, so each cell holds the
            // sum of Wert over every month and every requested entry type (Balance,
            // CorrectedBalance, ManualCorrection) in that range.
            IEnumerable<IGrouping<ts_DataPersContract, ts_DataZeitkontenMonat>> grouping = timeAccountMonthQuery.GroupBy(d=>d.Contract);

            foreach(IGrouping<ts_DataPersContract,ts_DataZeitkontenMonat > contractGrouping in grouping)
            {
                Dictionary<ts_DataZeitkonten,double> contractTimeAccountData = timeAccountData.GetOrDefault(contractGrouping.Key);
                if(contractTimeAccountData == null)
                {
                    contractTimeAccountData = new Dictionary<ts_DataZeitkonten, double>();
                    timeAccountData.Add(contractGrouping.Key, contractTimeAccountData);    
                }
                IEnumerable<IGrouping<ts_DataZeitkonten, ts_DataZeitkontenMonat>> groupings = contractGrouping.GroupBy(d=>d.TimeAccount);

                foreach(IGrouping<ts_DataZeitkonten, ts_DataZeitkontenMonat> monthGrouping in groupings)
                {
                    // AddOrSet overwrites the value, so if a contract and account pair is loaded
                    // again, the later value replaces the earlier one instead of adding to it.
                    contractTimeAccountData.AddOrSet(monthGrouping.Key, monthGrouping.Sum(zm => zm.Wert));
                }
            }
        }

        /// <summary>
        /// Creates a document with the passed data.
        /// </summary>
        /// <param name="period">Period that is being reported on.z</param>
        /// <param name="personData">Data that shall be written to the document.</param>
        /// <param name="timeAccountData">Time account values at the year close.</param>
        /// <returns>TsDocument.</returns>
        private TsDocument CreateDocument(Zeitraum period, IEnumerable<UrlaubsReportData.Person> personData, Dictionary<ts_DataPersContract, Dictionary<ts_DataZeitkonten, double>> timeAccountData)
        {
            TsDocument document = new TsDocument()
            {
                PaperKind = System.Drawing.Printing.PaperKind.A4,
                Landscape = false,
                PageMargins = new TsPageMargins() { Top = 12.5, Bottom = 12.5, Left = 12.5, Right = 12.5 }
            };

            // A page break goes before every employee except the first, so the document never ends
            // with a blank page.
            bool first = true;
            foreach (var employee in personData)
            {
                if (!first) 
                {
                    PageBreakElement pageBreak = new PageBreakElement(document, false);
                    document.Elements.Add(pageBreak);
                }

                // A contract with no loaded balances gets null here, and CreatePage then treats
                // its entitlement as 0.
                var perContractTimeAccoutData = timeAccountData.GetOrDefault(employee.Vetrag);
                CreatePage(document, employee, period, perContractTimeAccoutData);

                first = false;
            }

            return document;
        }

        /// <summary>
        /// Creates a page in the document for one employee for one period.
        /// </summary>
        /// <param name="document">Document to add the page to.</param>
        /// <param name="personData">Data that shall be written to the page.</param>
        /// <param name="period">Period that is being reported on.z</param>
        /// <param name="timeAccountData">Time account values at the year close.</param>
        private void CreatePage(TsDocument document, UrlaubsReportData.Person personData, Zeitraum period, Dictionary<ts_DataZeitkonten, double> timeAccountData)
        {
            TextElement employeeHeader = new TextElement(document, String.Format(Resources.AbsencesAccountsReport_PageHeader, personData.Vetrag.Person.Fullname, period.ToString()));
            employeeHeader.Format.Font = new System.Drawing.Font(employeeHeader.Format.Font.FontFamily, 12, System.Drawing.FontStyle.Bold);
            document.Elements.Add(employeeHeader);
            document.Elements.Add(new TextElement(document, "\r\n"));

            // The table has four columns: account, entitlement, planned and difference. The widths
            // are in the document's units and add up to 130.
            TableElement table = new TableElement(document, 4);
            table.Format.Border.SetForAll(TsBorder.TsBorderStyle.Thin, System.Drawing.Color.Black, 0.2);
            table.Cols[0].ColWidth = 40;
            table.Cols[1].ColWidth = 30;
            table.Cols[2].ColWidth = 30;
            table.Cols[3].ColWidth = 30;

            RowElement header = table.AddNewRow();
            TextElement col1Text = new TextElement(document, Resources.AbsencesAccountsReport_Account);
            col1Text.Format.Font = new System.Drawing.Font(col1Text.Format.Font, System.Drawing.FontStyle.Bold);
            TextElement col2Text = new TextElement(document, Resources.AbsencesAccountsReport_Entitlement);
            col2Text.Format.Font = new System.Drawing.Font(col2Text.Format.Font, System.Drawing.FontStyle.Bold);
            TextElement col3Text = new TextElement(document, Resources.AbsencesAccountsReport_Planned);
            col3Text.Format.Font = new System.Drawing.Font(col3Text.Format.Font, System.Drawing.FontStyle.Bold);
            TextElement col4Text = new TextElement(document, Resources.AbsencesAccountsReport_Difference);
            col4Text.Format.Font = new System.Drawing.Font(col4Text.Format.Font, System.Drawing.FontStyle.Bold);

            header.Cells[0].ChildElements.Add(col1Text);
            header.Cells[1].ChildElements.Add(col2Text);
            header.Cells[2].ChildElements.Add(col3Text);
            header.Cells[3].ChildElements.Add(col4Text);

            double sumEntitlement = 0;
            double sumPlanned = 0;
            double sumBalance = 0;
            foreach (var account in m_settings.Accounts.Where(a => a.Value).Select(a => a.Key))
            {
                String accountName = account.Name;
                // A missing account counts as 0 entitlement, so the difference equals minus the
                // planned days. For example, 0 - 5 = -5.
                double entitlement = timeAccountData == null ? 0 : timeAccountData.GetOrDefault(account, 0);
                double planned = personData.Summen.GetOrDefault(account, 0);
                // The difference is entitlement minus planned days. For example, 25 - 18 = 7, and
                // a negative result means more days are planned than available.
                double balance = entitlement - planned;

                RowElement summaryRow = table.AddNewRow();
                TextElement accountCol = new TextElement(document, accountName);
                // The value is shown through ToString() without a format, so it uses the current
                // culture and full double precision.
                TextElement entitlementCol = new TextElement(document, entitlement.ToString());
                TextElement plannedCol = new TextElement(document, planned.ToString());
                TextElement balanceCol = new TextElement(document, balance.ToString());

                summaryRow.Cells[0].ChildElements.Add(accountCol);
                summaryRow.Cells[1].ChildElements.Add(entitlementCol);
                summaryRow.Cells[2].ChildElements.Add(plannedCol);
                summaryRow.Cells[3].ChildElements.Add(balanceCol);

                sumEntitlement += entitlement;
                sumPlanned += planned;
                sumBalance += balance;
            }

            RowElement sumRow = table.AddNewRow();
            TextElement sumAccountCol = new TextElement(document, Resources.AbsencesAccountsReport_Sum);
            sumAccountCol.Format.Capitalized = true;
            sumAccountCol.Format.Font = new System.Drawing.Font(sumAccountCol.Format.Font, System.Drawing.FontStyle.Bold);

            TextElement sumEntitlementCol = new TextElement(document, sumEntitlement.ToString());
            sumEntitlementCol.Format.Font = new System.Drawing.Font(sumEntitlementCol.Format.Font, System.Drawing.FontStyle.Bold);
            TextElement sumPlannedCol = new TextElement(document, sumPlanned.ToString());
            sumPlannedCol.Format.Font = new System.Drawing.Font(sumPlannedCol.Format.Font, System.Drawing.FontStyle.Bold);
            TextElement sumBalanceCol = new TextElement(document, sumBalance.ToString());
            sumBalanceCol.Format.Font = new System.Drawing.Font(sumBalanceCol.Format.Font, System.Drawing.FontStyle.Bold);

            sumRow.Cells[0].ChildElements.Add(sumAccountCol);
            sumRow.Cells[1].ChildElements.Add(sumEntitlementCol);
            sumRow.Cells[2].ChildElements.Add(sumPlannedCol);
            sumRow.Cells[3].ChildElements.Add(sumBalanceCol);

            document.Elements.Add(table);
        }

        /// <summary>
        /// WinForms control holding the report settings.
        /// </summary>
        public UserControl SettingsControl { get { return m_settingsControl.Value; } }

        /// <summary>
        /// Loads the settings for use by the report.
        /// </summary>
        /// <remarks>Used by ts_DlgReports.</remarks>
        public void LoadSettings()
        {
            var settings = m_settingsService.GetUserSetting<AbsencesAccountsReportSettings>(true);
            if (settings == null)
            {
                return;
            }

            // The stored value is a comma-separated list of ZeitKtoNr values written by
            // SaveSettings; it is empty when no account was ticked.
            string[] idStrings = settings.SelectedAccountIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int[] ids = idStrings.Select(int.Parse).ToArray();
            var accounts = ts_evt.BasicCache.GetDataForPks<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, ids);
            foreach (ts_DataZeitkonten account in accounts)
            {
                // Saved ids that are not among the offered accounts are passed to Update.
                // Previously ticked accounts are not cleared first.
                m_settings.Accounts.Update(account, true);
            }
        }

        /// <summary>
        /// Save the settings of the report.
        /// </summary>
        /// <remarks>Used by ts_DlgReports.</remarks>
        public void SaveSettings()
        {
            AbsencesAccountsReportSettings settings = new AbsencesAccountsReportSettings()
            {
                SelectedAccountIds =
                    m_settings.Accounts.Where(kvp => kvp.Value).Select(kvp => kvp.Key).JoinIdString(a => a.ZeitKtoNr)
            };
            m_settingsService.SetUserSetting(settings);
        }
    }
}
