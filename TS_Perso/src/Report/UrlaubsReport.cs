/*
 * Builds a printable absence report that gives one page per person, listing absence periods and
 * per-account counts for a chosen set of time accounts. The constructor collects the candidate
 * accounts, all unchecked, in a filter map. Handlers on that map keep the checked accounts
 * mirrored into the shared UrlaubsReportData, which later fetches the rows. Display switches and
 * the account filter raise PropertyChanged for binding and SettingChanged for the host.
 * LoadSettings and SaveSettings persist them per user, and GetDocument turns the fetched data into
 * a C1 document.
 */
namespace Jalbeno.Perso.Report
{
    using C1.C1Preview;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows.Forms;
    using Jalbeno.Core;
    using Jalbeno.Core.Interfaces;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework;
    using Jalbeno.Framework.C5;
    using Jalbeno.Framework.Extensions;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Perso;
    using Jalbeno.Perso.Rapport;
    using Jalbeno.Perso.Report;
    using Jalbeno.Perso.Properties;
    using Jalbeno.Report;

    /// <summary>
    /// Report plugin for absences; its settings are edited through a lazily created settings
    /// control and persisted per user in the "Urlaubsreport" section.
    /// </summary>
    public class UrlaubsReport : IReport, INotifyPropertyChanged
    {
        /// <summary>
        /// Property-name constants match the property names exactly, so bindings on the settings
        /// control react to the notifications raised by the setters.
        /// </summary>
        public const string ShowSumsPropertyName = "ZeigeSummen";
        public const string ShowVacationDataPropertyName = "ZeigeUrlaubsdaten";
        public const string ShowEmptyEntriesPropertyName = "ZeigeLeereEintraege";
        public const string UseBrokenCountAlgorithmPropertyName = "UseBrokenCountAlgorithm";
        public const string MinCountPropertyName = "MinCount";
        /// <summary>
        /// User-setting keys; they happen to share their text with the property names but are used
        /// only for persistence.
        /// </summary>
        private const string ShowSumsSettingsKey = "ZeigeSummen";
        private const string ShowVacationDataSettingsKey = "ZeigeUrlaubsdaten";
        private const string ShowEmptyEntriesSettingsKey = "ZeigeLeereEintraege";
        /// <summary>
        /// Formats an entry's start and end date into the first column, e.g. "03.04.2023 -
        /// 07.04.2023".
        /// </summary>
        private const string EntryPeriodFormat = "{0:dd.MM.yyyy} - {1:dd.MM.yyyy}";
        private const string SettingsSection = "Urlaubsreport";
        /// <summary>
        /// Heights in millimetres for the gap rows and the ruled row that frame each person's
        /// entries.
        /// </summary>
        private const double BorderSpace = 0.5;
        private const double BorderWidth = 0.3;
        private const string CheckedAccountsSettingsKey = "CheckedKonten";
        /// <summary>
        /// Last document built by GetDocument; IsBusy reads its busy state and is false while this
        /// is still null.
        /// </summary>
        private C1.C1Preview.C1PrintDocument m_doc;
        private Jalbeno.Report.ctrlUrlaubsReportSettings m_settingsControl;
        private bool m_showVacationData;
        private bool m_showSums;
        private bool m_showEmptyEntries;
        /// <summary>
        /// Time accounts whose formula is Schichttag; they are excluded from the header text and
        /// from every column of the report.
        /// </summary>
        private readonly List<Jalbeno.DataClasses.Perso.ts_DataZeitkonten> m_freeAccount;
        /// <summary>
        /// The leave account; its checked state decides whether the vacation-data switch is
        /// restored in LoadSettings.
        /// </summary>
        private Jalbeno.DataClasses.Perso.ts_DataZeitkonten m_vacationAccount;
        private readonly UrlaubsReportData m_vacationData;
        /// <summary>
        /// Filter map from candidate account to checked flag; the set of keys is fixed in the
        /// constructor and only the flags change afterwards.
        /// </summary>
        private readonly HashDictionary<Jalbeno.DataClasses.Perso.ts_DataZeitkonten, bool> m_accounts = new HashDictionary<Jalbeno.DataClasses.Perso.ts_DataZeitkonten, bool>();
        /// <summary>
        /// True only while LoadSettings runs, so restoring checked accounts does not raise
        /// SettingChanged through the map's CollectionChanged handler.
        /// </summary>
        private bool m_isLoadingSettings;
        private int m_minCount;
        private bool m_useBrokenCountAlgorithm;

        public UrlaubsReport()
        {
            // Candidates are the accounts behind absence types that are not Schichttag accounts;
            // Distinct collapses accounts shared by several absence types into a single filter
            // entry.
            var accounts = (from n in Jalbeno.DataClasses.Global.ts_evt.BasicCache.GetData_C<ts_DataAZTypen_C>(Jalbeno.DataClasses.Global.ts_BasicData.AzTyp)
                            where n.IsAbsend && n.TimeAccount.Formula != ts_DataZeitkonten.eFormula.Schichttag
                            select n.TimeAccount).Distinct();
            foreach (var account in accounts)
            {
                // Every candidate starts unchecked; the handlers below are not attached yet, so
                // these adds do not touch m_vacationData.
                this.m_accounts.Add(account, false);
            }

            // Any change to the filter counts as a settings change except during LoadSettings.
            this.m_accounts.CollectionChanged += (sender) => { if (!this.m_isLoadingSettings) this.OnSettingChanged(EventArgs.Empty); };
            // Only checked entries are mirrored, so m_vacationData.Zeitkonten always holds exactly
            // the checked accounts that pass through these add and remove events.
            this.m_accounts.ItemsAdded += (sender, args) =>
                {
                    if (args.Item.Value)
                    {
                        this.m_vacationData.Zeitkonten.Add(args.Item.Key);
                    }
                };
            this.m_accounts.ItemsRemoved += (sender, args) =>
                {
                    if (args.Item.Value)
                    {
                        this.m_vacationData.Zeitkonten.Remove(args.Item.Key);
                    }
                };
            this.m_freeAccount = (from n in Jalbeno.DataClasses.Global.ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(Jalbeno.DataClasses.Global.ts_BasicData.Zeitkonten)
                                  where n.Formula == ts_DataZeitkonten.eFormula.Schichttag
                                  select n).ToList();
            this.m_vacationAccount = ts_DataZeitkonten_C.GetLeave();
            // Assigned last, but the add and remove handlers only run after construction, so they
            // never see it null.
            this.m_vacationData = Jalbeno.Core.InversionOfControl.Dependency.Resolve<UrlaubsReportData>();
        }

        private void OnSettingChanged(EventArgs eventArgs)
        {
            var handler = this.SettingChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Turning this on also tells the data source to fetch vacation entitlement details, which
        /// GetDocument prints below each table.
        /// </summary>
        public bool ZeigeUrlaubsdaten
        {
            get
            {
                return this.m_showVacationData;
            }
            set
            {
                if (this.m_showVacationData != value)
                {
                    this.m_showVacationData = value;
                    this.m_vacationData.AddUrlaubDetails = this.m_showVacationData;
                    this.OnPropertyChanged(ShowVacationDataPropertyName);
                    this.OnSettingChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Only affects layout: when on, GetDocument adds a row of per-account totals under each
        /// person's entries.
        /// </summary>
        public bool ZeigeSummen
        {
            get
            {
                return this.m_showSums;
            }
            set
            {
                if (this.m_showSums != value)
                {
                    this.m_showSums = value;
                    this.OnPropertyChanged(ShowSumsPropertyName);
                    this.OnSettingChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Passed straight to FetchData on each GetDocument; LoadSettings and SaveSettings neither
        /// read nor write it, so it lasts only as long as this instance.
        /// </summary>
        public bool UseBrokenCountAlgorithm
        {
            get
            {
                return this.m_useBrokenCountAlgorithm;
            }
            set
            {
                if (this.m_useBrokenCountAlgorithm != value)
                {
                    this.m_useBrokenCountAlgorithm = value;
                    this.OnPropertyChanged(UseBrokenCountAlgorithmPropertyName);
                    this.OnSettingChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Forwarded to the data source, which decides whether entries without counts are included.
        /// </summary>
        public bool ZeigeLeereEintraege
        {
            get
            {
                return this.m_showEmptyEntries;
            }
            set
            {
                if (this.m_showEmptyEntries != value)
                {
                    this.m_showEmptyEntries = value;
                    this.m_vacationData.AddEmptyEntries = this.m_showEmptyEntries;
                    this.OnPropertyChanged(ShowEmptyEntriesPropertyName);
                    this.OnSettingChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Exposes the live filter map; setting a flag through it updates m_vacationData via the
        /// handlers and raises SettingChanged.
        /// </summary>
        public HashDictionary<Jalbeno.DataClasses.Perso.ts_DataZeitkonten, bool> Kontenfilter
        {
            get
            {
                return this.m_accounts;
            }
        }

        /// <summary>
        /// Persons whose summed account totals are below this are skipped in GetDocument; like
        /// UseBrokenCountAlgorithm it is not persisted.
        /// </summary>
        public int MinCount
        {
            get { return this.m_minCount; }
            set
            {
                if (this.m_minCount != value)
                {
                    this.m_minCount = value;
                    OnPropertyChanged(MinCountPropertyName);
                    this.OnSettingChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Empty or null names are ignored rather than raised as an all-properties notification.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            var handler = this.PropertyChanged;
            if (handler != null && !string.IsNullOrEmpty(name))
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region Implementation of IReport

        public string Name
        {
            get { return Jalbeno.Perso.Properties.Resources.UrlaubsReport_ReportName; }
        }

        public event EventHandler SettingChanged;

        /// <summary>
        /// Only checks accounts; accounts already checked stay checked, and IDs that match no
        /// candidate in the filter are ignored.
        /// </summary>
        public void LoadSettings()
        {
            this.m_isLoadingSettings = true;

            // Stored as comma-separated account numbers; e.g. "3,7," splits to "3","7","" and the
            // blank part is dropped, giving {3, 7}. A missing setting yields an empty set, and a
            // non-numeric part makes int.Parse throw.
            var values = ts_DataSetting_C.GetUserSetting<string>(SettingsSection, CheckedAccountsSettingsKey, string.Empty).Split(',');
            var ids = new System.Collections.Generic.HashSet<int>(values
                                                .Where(n => !string.IsNullOrWhiteSpace(n))
                                                .Select(int.Parse));

            foreach (var account in Jalbeno.DataClasses.Global.ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(Jalbeno.DataClasses.Global.ts_BasicData.Zeitkonten)
                                                                                .Where(n => ids.Contains(n.ZeitKtoNr)))
            {
                // The lookup runs over all time accounts, so this check keeps out accounts that
                // were never candidates, such as Schichttag accounts.
                if (this.m_accounts.Contains(account))
                {
                    this.m_accounts[account] = true;
                }
            }
            // These setters still raise SettingChanged themselves; the loading flag suppresses
            // only the filter map's notification.
            this.ZeigeSummen = ts_DataSetting_C.GetUserSetting<bool>(SettingsSection, ShowSumsSettingsKey);
            this.ZeigeLeereEintraege = ts_DataSetting_C.GetUserSetting<bool>(SettingsSection, ShowEmptyEntriesSettingsKey);
            bool accountIsChecked;
            // The vacation-data switch is restored only when the leave account is a candidate and
            // is checked; otherwise it keeps its current value.
            if (this.m_accounts.Find(ref this.m_vacationAccount, out accountIsChecked) && accountIsChecked)
            {
                this.ZeigeUrlaubsdaten = ts_DataSetting_C.GetUserSetting<bool>(SettingsSection, ShowVacationDataSettingsKey);
            }

            this.m_isLoadingSettings = false;
        }

        public void SaveSettings()
        {
            ts_DataSetting_C.SetUserSetting<bool>(SettingsSection, ShowSumsSettingsKey, this.ZeigeSummen);
            ts_DataSetting_C.SetUserSetting<bool>(SettingsSection, ShowEmptyEntriesSettingsKey, this.ZeigeLeereEintraege);
            ts_DataSetting_C.SetUserSetting<bool>(SettingsSection, ShowVacationDataSettingsKey, this.ZeigeUrlaubsdaten);
            // Only checked accounts are written; LoadSettings reads this key back by splitting on
            // commas and parsing integers.
            ts_DataSetting_C.SetUserSetting<string>(SettingsSection, CheckedAccountsSettingsKey, this.m_accounts.Where(n => n.Value)
                                                                                                                .JoinIdString(n => n.Key.Value));

        }

        /// <summary>
        /// Fetches the data first, then lays out one table per person; each call replaces m_doc and
        /// attaches a new busy handler to it.
        /// </summary>
        public C1PrintDocument GetDocument(ReportPeriod period, IList<ts_DataPersContract> contracts, string descriptionOfSelection)
        {
            var persons = this.m_vacationData.FetchData(contracts, period.Period, this.UseBrokenCountAlgorithm);

            var helper = new C1Helper(PaperKind.A4, false);
            this.m_doc = helper.Document;
            // Forwards the document's busy changes as an IsBusy notification so bound controls can
            // refresh.
            this.m_doc.BusyStateChanged += (sender, e) => this.OnPropertyChanged("IsBusy");

            // The header lists the selection, the period and the names of the checked accounts,
            // leaving out Schichttag accounts, matching the table columns.
            var pageHeader = new RenderText
                             {
                                 Text = string.Format(Jalbeno.Perso.Properties.Resources.UrlaubsReport_PageHeaderFormat, descriptionOfSelection, period, 
                                 this.m_vacationData.Zeitkonten.Except(this.m_freeAccount).JoinToString(", ", z => z.Name))
                             };
            pageHeader.Style.FontBold = true;
            pageHeader.BreakAfter = BreakEnum.Page;
            this.m_doc.PageLayout.PageHeader = pageHeader;
            foreach (var eintrag in persons)
            {
                // Filters on the total over all of the person's sums; e.g. sums 2.5 and 1 give
                // 3.5, which is skipped when MinCount is 4. With MinCount 0, only negative totals
                // are dropped.
                if (eintrag.Summen.Sum(s => s.Value) < this.MinCount)
                    continue;
                var row = 0;
                // Row 0 holds name and personnel number in the first two columns, then one column
                // per reported account starting at column 2.
                var table = new RenderTable {SplitVertBehavior = SplitBehaviorEnum.SplitIfNeeded};
                table.Cells[row, 0].Text = eintrag.Vetrag.Person.Fullname;
                table.Cols[0].SizingMode = TableSizingModeEnum.Fixed;
                table.Cols[0].Width = new Unit(4.4, UnitTypeEnum.Cm);
                table.Cells[row, 1].Text = eintrag.Vetrag.Person.PersonnelNo;
                table.Cols[1].SizingMode = TableSizingModeEnum.Default;
                table.Cols[1].Stretch = StretchColumnEnum.AdjustIfNeeded;
                var column = 0;
                foreach (var account in this.m_vacationData.Zeitkonten.Except(this.m_freeAccount))
                {
                    table.Cells[row, 2 + column].Text = account.Name;
                    table.Cols[column + 2].SizingMode = TableSizingModeEnum.Auto;
                    table.Cols[column + 2].CellStyle.Padding.Left = new Unit(1.2, UnitTypeEnum.Mm);
                    table.Cols[column + 2].CellStyle.Padding.Right = new Unit(1.2, UnitTypeEnum.Mm);
                    column++;
                }
                // Three spacer rows follow: a gap, a thin row whose bottom border draws the rule,
                // and another gap; each spans all columns.
                row++;
                // After the header loop column equals the number of accounts, so column + 2 spans
                // every column; e.g. three accounts give a span of 5.
                table.Cells[row, 0].SpanCols = column + 2;
                table.Cells[row, 0].Text = " ";
                table.Rows[row].Height = new Unit(BorderSpace, UnitTypeEnum.Mm);
                row++;
                table.Cells[row, 0].SpanCols = column + 2;
                table.Cells[row, 0].Text = " ";
                table.Rows[row].Height = new Unit(BorderWidth, UnitTypeEnum.Mm);
                table.Rows[row].CellStyle.Borders.Bottom = new LineDef(new Unit(BorderWidth, UnitTypeEnum.Mm), Color.Black, System.Drawing.Drawing2D.DashStyle.Solid);
                row++;
                table.Cells[row, 0].SpanCols = column + 2;
                table.Cells[row, 0].Text = " ";
                table.Rows[row].Height = new Unit(BorderSpace, UnitTypeEnum.Mm);
                row++;
                // Each person's table starts on a new page.
                table.BreakBefore = BreakEnum.Page;

                if (eintrag.HasEintraege)
                {
                    foreach (var item in eintrag.Eintraege)
                    {
                        table.Cells[row, 0].Text = string.Format(EntryPeriodFormat, item.Von, item.Bis);
                        table.Cells[row, 0].CellStyle.TextIndent = new Unit(2, UnitTypeEnum.Mm);
                        // When both absence types are the same, including both null, one name is
                        // shown; otherwise both names are joined with ", ".
                        if (item.Aztyp1 == item.Aztyp2)
                        {
                            table.Cells[row, 1].Text = (item.Aztyp1 == null) ? string.Empty : item.Aztyp1.Name;
                        }
                        else
                        {
                            table.Cells[row, 1].Text = ts_String.Add((item.Aztyp1 == null) ? string.Empty : item.Aztyp1.Name,
                                                                     (item.Aztyp2 == null) ? string.Empty : item.Aztyp2.Name, ", ");
                        }
                        // The per-entry loop runs over the same account sequence as the header, so
                        // each count lands under its account name and column ends at the same
                        // value.
                        column = 0;
                        foreach (var account in this.m_vacationData.Zeitkonten.Except(this.m_freeAccount))
                        {
                            table.Cells[row, 2 + column].Text = item.GetAnzahl(account).ToString();
                            table.Cells[row, 2 + column].Style.TextAlignHorz = AlignHorzEnum.Right;
                            column++;
                        }
                        row++;
                    }
                }
                else
                {
                    // Persons without entries get a single placeholder row; column still holds the
                    // account count from the header loop for the spans below.
                    table.Cells[row, 0].Text = Jalbeno.Perso.Properties.Resources.UrlaubsReport_NoEntryFoundText;
                    table.Cells[row, 0].CellStyle.TextIndent = new Unit(2, UnitTypeEnum.Mm);
                    row++;
                }
                table.Cells[row, 0].SpanCols = column + 2;
                table.Cells[row, 0].Text = " ";
                table.Rows[row].Height = new Unit(BorderSpace, UnitTypeEnum.Mm);
                row++;
                table.Cells[row, 0].SpanCols = column + 2;
                table.Cells[row, 0].Text = " ";
                table.Rows[row].Height = new Unit(BorderWidth, UnitTypeEnum.Mm);
                table.Rows[row].CellStyle.Borders.Bottom = new LineDef(new Unit(BorderWidth, UnitTypeEnum.Mm), Color.Black, System.Drawing.Drawing2D.DashStyle.Solid);
                row++;
                table.Cells[row, 0].SpanCols = column + 2;
                table.Cells[row, 0].Text = " ";
                table.Rows[row].Height = new Unit(BorderSpace, UnitTypeEnum.Mm);
                row++;
                // The totals row uses the same column order as the header; the first two columns
                // stay empty.
                if (this.m_showSums)
                {
                    column = 0;
                    double sum;
                    foreach (var account in this.m_vacationData.Zeitkonten.Except(this.m_freeAccount))
                    {
                        // The return value is ignored, so an account missing from Summen prints
                        // whatever TryGetValue leaves in sum.
                        eintrag.Summen.TryGetValue(account, out sum);
                        table.Cells[row, 2 + column].Text = sum.ToString();
                        table.Cells[row, 2 + column].Style.TextAlignHorz = AlignHorzEnum.Right;
                        column++;
                    }
                }
                // A 3 mm spacer goes in front of each table in the body.
                var pausa = new RenderText("\n");
                pausa.Height = new Unit(3, UnitTypeEnum.Mm);
                var text = pausa;

                this.m_doc.Body.Children.Add(text);
                this.m_doc.Body.Children.Add(table);
                // When vacation data is shown, an entitlement summary line and another spacer
                // follow the table.
                if (this.m_showVacationData)
                {
                    text = new RenderText(string.Format(Jalbeno.Perso.Properties.Resources.UrlaubsReport_VacationSumFormat, eintrag.Urlaubsanspruch.Jahressoll,
                                                                                                                             eintrag.Urlaubsanspruch.Vorjahr, eintrag.Urlaubsanspruch.Genommen,
                                                                                                                             eintrag.Urlaubsanspruch.Korrektur, eintrag.Urlaubsanspruch.Rest));
                    this.m_doc.Body.Children.Add(text);
                    pausa = new RenderText("\n");
                    pausa.Height = new Unit(3, UnitTypeEnum.Mm);
                    text = pausa;
                    this.m_doc.Body.Children.Add(text);
                }
            }
            // The footer is added once after all bodies are laid out.
            helper.AddPageFooter();
            return this.m_doc;
        }

        public bool AllowYearSeasonSelection
        {
            get { return true; }
        }

        public bool AllowOnlyYearSeasonSelection
        {
            get { return false; }
        }

        /// <summary>
        /// Reports busy while the last generated document has not reached the Ready state.
        /// </summary>
        public bool IsBusy
        {
            get { return (this.m_doc != null) && (this.m_doc.BusyState != BusyStateEnum.Ready); }
        }

        /// <summary>
        /// Created on first access and then reused; the control edits this instance through its
        /// Data property.
        /// </summary>
        public UserControl SettingsControl
        {
            get
            {
                if (this.m_settingsControl == null)
                {
                    this.m_settingsControl = new ctrlUrlaubsReportSettings { Data = this };
                }
                return this.m_settingsControl;
            }
        }

        #endregion
        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
