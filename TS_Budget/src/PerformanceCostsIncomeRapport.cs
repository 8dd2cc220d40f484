/*
 * Builds a printable table of performances with their costs, income or profit, grouped by month,
 * stage, price group or production, with per-group sums and a grand total. The settings control
 * fills a settings object, and CreateFilter copies it in along with the period and owner groups.
 * CreateDocument then loads the performances and optional budget and production lump-sum data, and
 * adds the leading descriptive columns and the value columns from GetCols. For each group it
 * writes a separate table, or a single compact table when only sums are wanted. The Cell class
 * describes one column: how each row gets its value, its width, caption, format string and whether
 * it is summed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Jalbeno.Budget.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using ts_Global = Jalbeno.DataClasses.Global;

namespace Jalbeno.Budget
{
    /// <summary>
    /// Report whose output comes from CreateDocument; CreateFilter must run first so that
    /// m_settings carries the current period, owner groups and control values.
    /// </summary>
    public class PerformanceCostsIncomeRapport : TSDocumentReportBase, ITSDocumentArtisticReport
    {
        /// <summary>
        /// Chooses which block of value columns GetCols adds, and through RenderReportType also the
        /// header text and the page orientation.
        /// </summary>
        [TypeConverter(typeof(LocalizedEnumConverter))]
        public enum ReportType { Costs, Income, Profit }

        /// <summary>
        /// Editor for the settings; CreateFilter reads its Settings back, so this instance is the
        /// one the report's input comes from.
        /// </summary>
        private readonly PerformanceCostsIncomeRapportSettingControl m_reportControl;
        /// <summary>
        /// Settings in use for the next document; CreateFilter replaces the reference with the
        /// control's current Settings object.
        /// </summary>
        private PerformanceCostsIncomeRapportSettings m_settings;


        /// <summary>
        /// The control starts out bound to the same settings instance that the report holds.
        /// </summary>
        public PerformanceCostsIncomeRapport()
        {
            m_settings = new PerformanceCostsIncomeRapportSettings();
            m_reportControl = new PerformanceCostsIncomeRapportSettingControl { Settings = m_settings };
        }

        /// <summary>
        /// Always succeeds with an empty message. It takes over the control's settings and stamps
        /// them with the report's Period and OwnerGroups. It also puts the period text in front of
        /// the header line that CreateDocument later prints in bold.
        /// </summary>
        public override bool CreateFilter(out string msg)
        {
            m_settings = m_reportControl.Settings;
            m_settings.Filter.OwnerGroups = OwnerGroups;
            m_settings.Filter.Period = Period;
            m_settings.Header = Period.ToString().AddLine(m_settings.Header);
            msg = string.Empty;
            return true;
        }

        public override System.Windows.Forms.Control SettingsControl
        {
            get { return m_reportControl; }
        }

        public override string Caption
        {
            get { return Properties.Resources.PerformanceCostsIncomeRapport_Caption; }
        }

        /// <summary>
        /// Returns the value columns for one report type; CreateDocument appends them after the
        /// descriptive columns. Income columns use the plain style. Columns that are summed get the
        /// right-aligned budget style.
        /// </summary>
        private IList<Cell> GetCols(ReportType reportType, bool inclVAt, TsFormat format, TsFormat formatRight)
        {
            // Only the agency and royalty cost captions get this suffix; when VAT is excluded it
            // is empty and the captions stay unchanged.
            var vatText = inclVAt ? Properties.Resources.PerformanceCostsIncomeRapport_InclusiveVAT : string.Empty;

            // Each case below only appends to this list, so column order is the order of the Add
            // calls.
            var cols = new List<Cell>(10)
                           {};

            // An unhandled report type would leave the list empty and the table would hold only
            // the descriptive columns.
            switch (reportType)
            {
                // Most income columns use the four-argument Cell constructor, so they have no
                // format string and are not summed. Only ticket sale, further income and total
                // income are added into the group and grand totals.
                case ReportType.Income:
                    {
                        // Every column here passes the identity format function (n, f) => f, so
                        // each data cell gets the column's Format unchanged.
                        cols.Add(new Cell(n => n.Places,
                                          (n, f) => f,
                                          9,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnStageSeats_Caption)
                                     {Format = format});

                        cols.Add(new Cell(n => n.SubsctiptionNames,
                                          (n, f) => f,
                                          17,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnSubscription_Caption)
                                     {Format = format});

                        cols.Add(new Cell(n => n.SubscriptionPlaces,
                                          (n, f) => f,
                                          9,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnSubscriptionSeats_Caption)
                                     {Format = format});

                        // Average price gets the N2 format but withSum false, since adding
                        // averages across performances would not give a meaningful figure.
                        cols.Add(new Cell(n => n.AveragePrice,
                                          (n, f) => f,
                                          9,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnAveragePrice_Caption,
                                          "N2", false)
                                     {Format = format});
                        cols.Add(new Cell(n => n.CapacityOffsetPrice,
                                          (n, f) => f,
                                          8,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnCapacityOffsetPrice_Caption)
                                     {Format = format});
                        cols.Add(new Cell(n => n.CapacityOffsetTime,
                                          (n, f) => f,
                                          8,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnCapacityOffsetTime_Caption)
                                     {Format = format});
                        cols.Add(new Cell(n => n.CapacityOffsetProduction,
                                          (n, f) => f,
                                          8,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnCapacityOffsetProduction_Caption)
                                     {Format = format});
                        cols.Add(new Cell(n => n.CapacityOffsetWeekday,
                                          (n, f) => f,
                                          8,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnCapacityOffsetWeekday_Caption)
                                     {Format = format});
                        cols.Add(new Cell(n => n.CapacityOffsetMonth,
                                          (n, f) => f,
                                          8,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnCapacityOffsetMonth_Caption)
                                     {Format = format});
                        cols.Add(new Cell(n => n.CapacityOffsetDay,
                                          (n, f) => f,
                                          8,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnCapacityOffsetDay_Caption)
                                     {Format = format});
                        cols.Add(new Cell(n => n.CapacityOffsetActivetyType,
                                          (n, f) => f,
                                          8,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnCapacityOffsetActivityType_Caption)
                                     {Format = format});
                        cols.Add(new Cell(n => n.CapacityOffsetSubscription,
                                          (n, f) => f,
                                          8,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnCapacityOffsetSubscription_Caption)
                                     {Format = format});
                        cols.Add(new Cell(n => n.CapacityOffsetActivetyPerson,
                                          (n, f) => f,
                                          8,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnCapacityOffsetPerson_Caption)
                                     {Format = format});

                        // Capacity column reads the value already multiplied by 100, so it is
                        // printed as given without further scaling.
                        cols.Add(new Cell(n => n.FrequencyMultiplied100,
                                          (n, f) => f,
                                          11,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnCapacity_Caption)
                                     {Format = format});

                        cols.Add(new Cell(n => n.Visitors,
                                          (n, f) => f,
                                          9,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnVisitors_Caption)
                                     {Format = format});

                        // The #,# format prints whole numbers with group separators; these three
                        // columns are summed per group and overall.
                        cols.Add(new Cell(n => n.TicketSale,
                                          (n, f) => f,
                                          13,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnTicketSale_Caption,
                                          "#,#", true)
                                     {Format = formatRight});

                        cols.Add(new Cell(n => n.FurtherIncome,
                                          (n, f) => f,
                                          13,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnFurtherIncome_Caption, "#,#", true)
                                     {Format = formatRight});

                        cols.Add(new Cell(n => n.TotalIncome, (n, f) => f, 13,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnTotalIncome_Caption,
                                          "#,#", true
                                          )
                                     {Format = formatRight});

                        break;
                    }
                // Every cost column is summed with N2 formatting. Columns that set
                // ProductionTextFunction also get a value in the per-production lump-sum rows that
                // CreateDocument writes. The other columns leave those cells empty.
                case ReportType.Costs:
                    {
                        // Actor and collective guest fees share one column, so their sum is what
                        // gets displayed and totalled.
                        cols.Add(new Cell(n => n.GuestActerFee + n.GuestCollectiveFee,
                                          (n, f) => f,
                                          17,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnGuestActorFee_Caption,
                                          "N2", true)
                                     {
                                         Format = formatRight,
                                     });

                        // In a production lump-sum row this column shows the sum of fees whose
                        // cost type is lead actor or lead personnel. For example, items of 1,200
                        // and 800 of those types give 2,000.
                        cols.Add(new Cell(n => n.GuestLeadingFee,
                                          (n, f) => f,
                                          17,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnGuestLeadingFee_Caption,
                                          "N2", true)
                                     {
                                         Format = formatRight,
                                         ProductionTextFunction =
                                             n =>
                                             n.FeeProductionItems.Where(
                                                 p => p.CostType.EqualsAny(MaturityCostType.LeadActror, MaturityCostType.LeadPersonnel)).
                                                 Sum(s => s.Fee)
                                     });

                        // The guest NN column is present only when the setting asks for it. This
                        // shifts the positions of all later columns, so nothing below may assume
                        // fixed column indexes.
                        if (m_settings.WithGuestNn)
                        {
                            cols.Add(new Cell(n => n.GuestNN,
                                              (n, f) => f,
                                              17,
                                              Properties.Resources.PerformanceCostsIncomeRapport_ColumnGuestNN_Caption,
                                              "N2", true)
                                         {Format = formatRight});
                        }

                        // Actor and leading charges are combined per performance. For lump sums,
                        // only the non-fixed leading and actor charge items are added up.
                        cols.Add(new Cell(n => n.GuestActerCharges + n.GuestLeadingCharges,
                                          (n, f) => f,
                                          17,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnGuestCharges_Caption,
                                          "N2", true)
                                     {
                                         Format = formatRight,
                                         ProductionTextFunction =
                                             n =>
                                             n.FeeProductionItems.Where(
                                                 p =>
                                                 p.CostType.EqualsAny(
                                                     MaturityCostType.LeadingNonFixCharges,
                                                     MaturityCostType.ActorNonFixCharges)).Sum(s => s.Fee)
                                     });

                        cols.Add(new Cell(n => n.SocialCosts,
                                          (n, f) => f,
                                          17,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnSocialCosts_Caption,
                                          "N2", true)
                                     {Format = formatRight});

                        // The caption carries the VAT suffix because the values follow the
                        // WithSalesTax flag that CreateDocument sets on every row.
                        cols.Add(new Cell(n => n.AgencyCosts,
                                          (n, f) => f,
                                          17,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnAgencyCosts_Caption + vatText,
                                          "N2", true)
                                     {Format = formatRight});

                        cols.Add(new Cell(n => n.EnsembleBonusFee,
                                          (n, f) => f,
                                          17,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnEnsembleBonusFee_Caption,
                                          "N2", true)
                                     {Format = formatRight});

                        // Extra costs take the production's ProductionCosts as their lump-sum
                        // value, so the production's own costs land in this column.
                        cols.Add(new Cell(n => n.ExtraCost,
                                          (n, f) => f,
                                          17,
                                          Properties.Resources.
                                              PerformanceCostsIncomeRapport_ColumnExtraCosts_Caption,
                                          "N2", true)
                                     { Format = formatRight,
                                         ProductionTextFunction = n => n.ProductionCosts});

                        cols.Add(new Cell(n => n.RoyaltyCosts,
                                          (n, f) => f,
                                          17,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnRoyaltyCosts_Caption + vatText,
                                          "N2", true)
                                     {Format = formatRight});

                        // Total costs is the last cost column, which is the cell CreateDocument
                        // uses for the budget and available rows. For lump sums it takes the
                        // production's TotalCosts.
                        cols.Add(new Cell(n => n.TotalCosts, (n, f) => f, 18,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnCostsTotalCosts_Caption,
                                          "N2", true)
                                     { Format = formatRight,
                                         ProductionTextFunction = n => n.TotalCosts});

                        break;
                    }
                // The profit layout has four columns, and CreateDocument prints it in portrait.
                case ReportType.Profit:
                    {
                        cols.Add(new Cell(n => n.IncomeActual,
                                          (n, f) => f,
                                          18,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnIncomeActual_Caption,
                                          "N2", true)
                                     {Format = formatRight});

                        cols.Add(new Cell(n => n.TotalCosts,
                                          (n, f) => f,
                                          18,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnTotalCosts_Caption,
                                          "N2", true)
                                     {Format = formatRight});

                        // Difference is computed per row, so its sum equals summed income minus
                        // summed costs.
                        cols.Add(new Cell(n => n.IncomeActual - n.TotalCosts,
                                          (n, f) => f,
                                          18,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnDiff_Caption,
                                          "N2", true)
                                     {Format = formatRight});

                        // Coverage is the margin as a percentage of income, for example income
                        // 1,000 and costs 750 give (250 / 1000) * 100 = 25. Null or non-positive
                        // income yields 0 rather than a division by zero. The column is not
                        // summed, so totals leave it empty.
                        cols.Add(new Cell(n => n.IncomeActual > 0 && n.IncomeActual.HasValue ? (((n.IncomeActual - n.TotalCosts)/n.IncomeActual)*100) : 0,
                                          (n, f) => f,
                                          15,
                                          Properties.Resources.PerformanceCostsIncomeRapport_ColumnAmoutOfCoverage_Caption,
                                          "N2", false)
                                     {Format = formatRight});
                        break;
                    }
            }

            // The list is a fresh object each call, so the caller can append it into its own list.
            return cols;
        }

        /// <summary>
        /// Picks the header text from the report type. When production lump sums are included, it
        /// adds the production-costs caption with " - " as the separator argument.
        /// </summary>
        private static string SetReportHeader(ReportType reportType, BudgetGroupBy groupBy, bool withProductionLumpSums)
        {
            string result = string.Empty;

            switch (reportType)
            {
                case ReportType.Income:
                    result = Properties.Resources.PerformanceCostsIncomeRapport_IncomeReportHeader;
                    break;
                case ReportType.Costs:
                    result = Properties.Resources.PerformanceCostsIncomeRapport_CostsReportHeader;
                    break;
                case ReportType.Profit:
                    result = Properties.Resources.PerformanceCostsIncomeRapport_ProfitReportHeader;
                    break;
            }

            if (withProductionLumpSums)
            {
                result = result.Add( Properties.Resources.PerformanceCostsIncomeRapport_WithProductionCosts, " - ");
            }

            return result;
        }


        /// <summary>
        /// Builds the whole document in one pass. It loads the data, adds header lines, defines the
        /// columns, then writes each group's rows and sums, then the remaining production lump sums
        /// and the grand total. The series array carries the running grand totals across groups.
        /// </summary>
        protected override TsDocument CreateDocument()
        {
            // Loads the performances for the filter, cost centers and the guest-NN option. This
            // list is the source for the grouping, the budget lookup and the production lump sums.
            var list = PerformancesBg.GetPerformanceBGList(m_settings.Filter, true, m_settings.WithGuestNn, m_settings.CostCenters, m_settings.PositionsWithoutCostCenters);

            // Null unless budget display is on and grouping is by production; a null value later
            // switches off the budget and available rows.
            var budgetPerformanceDict = LoadBudgetProductionBudgetDict(list);

            IDictionary<int, ProductionBG> productionBGDict;

            // Lump sums are fetched once for the distinct productions in the list. The dictionary
            // stays null when they are off, and every later access is guarded by the same setting.
            if (m_settings.WithProductionLumpSums)
            {
                productionBGDict = ProductionBG.GetProductionBG(m_settings.Filter.Period, list.Select(n => n.Activity.Stueck).Distinct().ToList());
            }
            else
            {
                productionBGDict = null;
            }

            // The VAT flag set on every row right after this controls whether the amounts include
            // sales tax. It must happen before any column function reads the values.
            var document = new TsDocument();

            // list auf thekorrekten VAT stellen
            list.ForEach(n => n.WithSalesTax = m_settings.InclVAt);

            // First bold line is the report-type header, second the period-prefixed header from
            // CreateFilter.
            document.Elements.Add(new TextElement(document, SetReportHeader(m_settings.RenderReportType, m_settings.BudgetGroupBy, m_settings.WithProductionLumpSums))
            {
                Format = new TsFormat { Font = new System.Drawing.Font(ts_Global.ts_evt.DefaultFontFamily, 10, System.Drawing.FontStyle.Bold) }
            });
            document.Elements.Add(new TextElement(document, m_settings.Header)
            {
                Format = new TsFormat { Font = new System.Drawing.Font(ts_Global.ts_evt.DefaultFontFamily, 10, System.Drawing.FontStyle.Bold) }
            });

            // Costs and income layouts have many columns and print in landscape; only the
            // four-column profit layout is portrait.
            document.Landscape = m_settings.RenderReportType != ReportType.Profit;

            // The document builder is resolved from the container only to attach the default
            // footer.
            var ibuilder = Dependency.Resolve<IDocumentBuilder>();
            ibuilder.SetFooterDefault(document);

            // All cells use a 7-point font with default borders. The two clones let left-aligned
            // text cells and right-aligned amount cells differ without affecting each other.
            var baseStyle = new TsFormat
                                {
                                    Font = new System.Drawing.Font(ts_Global.ts_evt.DefaultFontFamily, 7),
                                };
            baseStyle.Border.SetForAllDefault();
            var style = baseStyle.Clone();
            var styleBudget = baseStyle.Clone();
            styleBudget.HorizontalAlignment = HAlign.Right;

            // The descriptive columns come first; their count is stored before the value columns
            // are added.
            var cols = new List<Cell>(7);
            // With OnlySum off each performance gets its own row with date and descriptive data.
            // With OnlySum on, only labelled sum rows are written.
            if (!m_settings.OnlySum)
            {
                // Day, date and time all read Start and differ only in the format string:
                // abbreviated weekday, short date and short time.
                cols.Add(new Cell(n => n.Start, (n, f) => f, 7, Properties.Resources.PerformanceCostsIncomeRapport_Document_ColumnDay_Caption,
                              "ddd.", false)
                             {Format = style});

                cols.Add(new Cell(n => n.Start, (n, f) => f, 17, Properties.Resources.PerformanceCostsIncomeRapport_Document_ColumnDate_Caption,
                                  "d", false)
                             {Format = style});

                cols.Add(new Cell(n => n.Start, (n, f) => f, 9, Properties.Resources.PerformanceCostsIncomeRapport_Document_ColumnTime_Caption,
                                  "t", false)
                             {Format = style});

                cols.Add(new Cell(n => n.Activity.Stueck.Genre.Name, (n, f) => f, 15, Properties.Resources.
                    PerformanceCostsIncomeRapport_Document_ColumnGenre_Caption)
                             {Format = style});

                // When grouped by production the group title already names the production, so only
                // the activity type is shown. Otherwise the title with the type in brackets takes
                // a wider column.
                if (m_settings.BudgetGroupBy == BudgetGroupBy.ProductionSortByFirstPerformance || m_settings.BudgetGroupBy == BudgetGroupBy.ProductionSortByTitel)
                {
                    cols.Add(new Cell(n => n.Activity.AuffTyp.ShortPrintName, (n, f) => f, 20, Properties.Resources.PerformanceCostsIncomeRapport_Document_ColumnActivityType_Caption)
                             {Format = style});
                }
                else
                {
                    cols.Add(new Cell(n => n.Activity.Titel.AddWithBrackets(n.Activity.AuffTyp.ShortPrintName), (n, f) => f, 36, 
                        Properties.Resources.PerformanceCostsIncomeRapport_Document_ColumnPerformance_Caption).
                                 With(c => { c.Format = style; }));
                }

                // The stage column is dropped when stage is the grouping key, since every row in a
                // group would repeat the group title.
                if (m_settings.BudgetGroupBy != BudgetGroupBy.Stage)
                {
                    cols.Add(new Cell(n => n.Activity.Buehne.ShortName, (n, f) => f, 12, Properties.Resources.PerformanceCostsIncomeRapport_Document_ColumnStage_Caption)
                                 {Format = style});
                }

                // The same applies to price category; a missing category prints as an empty
                // string.
                if (m_settings.BudgetGroupBy != BudgetGroupBy.PriceGroup)
                {
                    cols.Add(new Cell(n => n.Activity.EffectivPriceCategory != null ? n.Activity.EffectivPriceCategory.ShortName : string.Empty, (n, f) => f, 9,
                                      Properties.Resources.PerformanceCostsIncomeRapport_Document_ColumnPrice_Caption)
                                 { Format = style });
                }
            }
            else
            {
                // The single label column has null text and format functions. This is only
                // workable because withSum is false, so the row loop never calls them.
                cols.Add(new Cell(null, null, 50, string.Empty)
                             { Format = style });
            }


            // Index of the first value column. Label cells span columns 0 up to this count, and
            // lump-sum values are written from here on.
            var colsStartToEndCount = cols.Count;
            // Value columns are appended after the descriptive ones; with OnlySum the label column
            // is index 0 and values start at 1.
            cols.AddRange(GetCols(m_settings.RenderReportType, m_settings.InclVAt, style, styleBudget));

            // Groups are produced lazily by GroupData and enumerated once by the loop below.
            var dataGroup = GroupData(list);

            // Counts groups but is not read afterwards.
            var groupCount = 0;
            // Grand totals per column index, filled from each group's sums and from leftover
            // production lump sums.
            var series = new double[cols.Count];
            // Totals of production performances and of other activities, shown in the final
            // summary text.
            var stackTotal = 0;
            var notStackTotal = 0;

            // Tabelle aufbauen
            var table = m_settings.OnlySum ? MakeTable(document, cols, style, 1) : null;
            // Index of the last row added to the current table; row 0 is the caption row MakeTable
            // creates, so each AddNewRow is paired with an increment.
            var rowIndex = 0;
            // One pass per group: data rows, optional production lump-sum row, sum row, optional
            // budget rows.
            foreach (var group in dataGroup)
            {
                // Per-group sums by column index, added into series once the group is finished.
                var sumSeries = new double[cols.Count];

                var stack = 0;
                var notStack = 0;

                // Each group gets its own table with two header rows, so the group title row added
                // next counts as a header row too.
                if (!m_settings.OnlySum)
                {
                    table = MakeTable(document, cols, style, 2);
                    rowIndex = 0;
                }

                // The group title row spans all columns in bold on a light grey background.
                if (!m_settings.OnlySum)
                {
                    rowIndex++;
                    table.AddNewRow();
                    table.Rows[rowIndex].Cells[0].Text = group.Key;
                    table.Rows[rowIndex].Cells[0].ColSpan = cols.Count;
                    table.Rows[rowIndex].Cells[0].Format = style.Clone();
                    table.Rows[rowIndex].Cells[0].Format.Font = new System.Drawing.Font(table.Rows[rowIndex].Cells[0].Format.Font, System.Drawing.FontStyle.Bold);
                    table.Rows[rowIndex].Cells[0].Format.BackColor = System.Drawing.Color.LightGray;
                }

                // Datensätze
                foreach (var n in @group.OrderBy(n => n.Start))
                {
                    // With OnlySum no data rows are written, but each performance still adds into
                    // the group sums.
                    if (!m_settings.OnlySum)
                    {
                        table.AddNewRow();
                        rowIndex++;
                    }
                    // Performances whose activity type is in the production category count as
                    // stack, all others as notStack; both counts appear in the sum texts.
                    if (n.Activity.AuffTyp.Category == ts_Category.Production)
                    {
                        stack++;
                    }
                    else
                    {
                        notStack++;
                    }

                    // Fills every column of the data row and gathers the group sums in the same
                    // pass.
                    for (int i = 0; i < cols.Count; i++)
                    {
                        if (!m_settings.OnlySum)
                        {
                            table.Rows[rowIndex].Cells[i].Value = cols[i].TextFunction(n);
                            table.Rows[rowIndex].Cells[i].Format = cols[i].FormatFunction(n, cols[i].Format);
                        }
                        // Only summed columns are added up; a null value is skipped, and any other
                        // value is converted to double. TextFunction is evaluated twice here, once
                        // for the null check and once for the value.
                        if (cols[i].WithSum && cols[i].TextFunction(n) != null) sumSeries[i] += Convert.ToDouble(cols[i].TextFunction(n));
                    }
                }

                // Summen bilden
                rowIndex++;
                // Row for the group sums, or in production-grouping mode first the lump-sum row.
                // In OnlySum mode it is a row in the shared single table.
                table.AddNewRow();
                // Production key of the group, taken from its first performance. GroupBy never
                // yields an empty group, so First() cannot fail. The key is only meaningful when
                // grouping by production.
                var prod = group.First().Activity.Snr;
                // Lump sums are merged into the group only when grouping is by production. Under
                // other groupings every production remains in the dictionary and is listed after
                // the last group.
                if (m_settings.WithProductionLumpSums)
                {
                    if (m_settings.BudgetGroupBy.EqualsAny(BudgetGroupBy.ProductionSortByFirstPerformance, BudgetGroupBy.ProductionSortByTitel))
                    {
                        // Produktionskosten zu den Kosten der Items dazurechnen
                        if (productionBGDict.ContainsKey(prod))
                        {
                            // Only value columns get a lump-sum value. Columns without a
                            // ProductionTextFunction keep an empty right-aligned cell.
                            for (int i = colsStartToEndCount; i < cols.Count; i++)
                            {
                                if (!m_settings.OnlySum)
                                {
                                    table.Rows[rowIndex].Cells[i].Format = styleBudget;
                                }
                                if (cols[i].ProductionTextFunction != null)
                                {
                                    // The lump sum is added to the group sums, so the sum row
                                    // below already includes the production's own costs.
                                    var value = cols[i].ProductionTextFunction(productionBGDict[prod]);
                                    sumSeries[i] += value;
                                    if (!m_settings.OnlySum)
                                    {
                                        table.Rows[rowIndex].Cells[i].Value = value;
                                    }
                                }
                            }
                            // die Produktion aus dem Dict raus nehmen, damit sie nicht doppelt gerechnet wird
                            productionBGDict.Remove(prod);
                        }

                        // In detail mode the lump-sum row is labelled as creation costs, and a new
                        // row is opened for the sums. This happens even if the production had no
                        // lump-sum entry.
                        if (!m_settings.OnlySum)
                        {
                            table.Rows[rowIndex].Cells[0].ColSpan = colsStartToEndCount;
                            table.Rows[rowIndex].Cells[0].Value = Properties.Resources.PerformanceCostsIncomeRapport_Document_CreationCosts;
                            table.Rows[rowIndex].Cells[0].Format = style;
                            rowIndex++;
                            table.AddNewRow();
                        }
                    }
                }

                // Writes the group sums into the current row and carries them into the grand
                // totals.
                for (int i = 0; i < cols.Count; i++)
                {
                    if (cols[i].WithSum)
                    {
                        series[i] += sumSeries[i];
                        table.Rows[rowIndex].Cells[i].Value = sumSeries[i];
                        table.Rows[rowIndex].Cells[i].Format = cols[i].Format;
                    }
                }

                // The label spans the descriptive columns so the sums line up under their value
                // columns.
                if (!m_settings.OnlySum)
                {
                    table.Rows[rowIndex].Cells[0].ColSpan = colsStartToEndCount;
                }
                table.Rows[rowIndex].Cells[0].Format = style;

                // The detailed sum text receives the group key, the production count and, when
                // other activities occurred, an extra text with their count.
                if (!m_settings.OnlySum)
                {
                    var notStackInfo = notStack > 0 ? string.Format(Properties.Resources.PerformanceCostsIncomeRapport_Document_PerformanceSumOtherActivitiesTest, notStack) : string.Empty;
                    var sumText = string.Format(Properties.Resources.PerformanceCostsIncomeRapport_Document_PerformanceSumText, group.Key, stack, notStackInfo);
                    table.Rows[rowIndex].Cells[0].Value = sumText;

                    // Budget rows are added only when the budget dictionary was loaded, which
                    // means grouping is by production with budget display on.
                    if (budgetPerformanceDict != null)
                    {
                        // Two rows are added: the first holds the budget, the second what is still
                        // available.
                        rowIndex++;
                        table.AddNewRow();

                        rowIndex++;
                        table.AddNewRow();

                        double budgetValue;
                        // Productions without budget entries keep both rows with captions but no
                        // amount.
                        if (budgetPerformanceDict.TryGetValue(prod, out budgetValue))
                        {
                            table.Rows[rowIndex - 1].Cells[table.Cols.Count - 1].Value = budgetValue;
                            // Available is budget minus the group's sum in the last column, for
                            // example 50,000 - 42,500 = 7,500. In the costs layout that column is
                            // total costs.
                            table.Rows[rowIndex].Cells[table.Cols.Count - 1].Value = budgetValue - sumSeries[table.Cols.Count - 1];
                        }

                        table.Rows[rowIndex - 1].Cells[table.Cols.Count - 1].Format = styleBudget;
                        table.Rows[rowIndex].Cells[table.Cols.Count - 1].Format = styleBudget;

                        table.Rows[rowIndex - 1].Cells[0].Format = style;
                        table.Rows[rowIndex].Cells[0].Format = style;

                        // The captions span all columns except the last, which holds the amount.
                        table.Rows[rowIndex - 1].Cells[0].ColSpan = table.Cols.Count - 1;
                        table.Rows[rowIndex].Cells[0].ColSpan = table.Cols.Count - 1;

                        table.Rows[rowIndex - 1].Cells[0].Value = Properties.Resources.PerformanceCostsIncomeRapport_Document_Budget;
                        table.Rows[rowIndex  ].Cells[0].Value = Properties.Resources.PerformanceCostsIncomeRapport_Document_Available;

                    }
                }
                else
                {
                    // In OnlySum mode each group is a single line, with the production and
                    // other-activity counts in brackets after the key.
                    table.Rows[rowIndex].Cells[0].Value = group.Key + "  (" + stack + " / " + notStack + ")";
                }

                // The group's counts are added into the grand totals used for the final summary
                // text.
                stackTotal += stack;
                notStackTotal += notStack;

                // An empty text element separates consecutive group tables.
                if (!m_settings.OnlySum)
                    document.Elements.Add(new TextElement(document, string.Empty));

                groupCount++;
            }

            // In detail mode the totals go into a new table with one header row. In OnlySum mode
            // they follow in the shared table.
            if (!m_settings.OnlySum)
            {
                table = MakeTable(document, cols, style, 1);
                rowIndex = 0;
            }
            else
            {
                rowIndex++;
                table.AddNewRow();
            }

            // The other-activities part of the summary appears only when at least one such
            // activity was counted.
            var notStackTotalString = notStackTotal > 0 ? string.Format(Properties.Resources.PerformanceCostsIncomeRapport_Document_NoPerformanceCountText, notStackTotal) : string.Empty;
            var stackCountText = string.Format(Properties.Resources.PerformanceCostsIncomeRapport_Document_TotalPerformanceText, stackTotal, notStackTotalString);
            // Productions still in the dictionary were not merged into any group. They are listed
            // here, and their amounts are added only to the grand totals.
            if (m_settings.WithProductionLumpSums)
            {
                table.Rows[rowIndex].Cells[0].ColSpan = colsStartToEndCount;
                // The label switches to the production-costs caption when such leftovers exist,
                // otherwise to the plain sum caption.
                table.Rows[rowIndex].Cells[0].Value = productionBGDict.Any() ? Properties.Resources.PerformanceCostsIncomeRapport_ProductionCosts : Properties.Resources.PerformanceCostsIncomeRapport_Sum;

                // noch nicht behandelet Produktionskosten rein schreiben und auf die Summe aufschlagen
                foreach (var production in productionBGDict.OrderBy(n => n.Value.Production.Title))
                {
                    // One row per leftover production, ordered by production title, with the title
                    // spanning the descriptive columns.
                    rowIndex++;
                    table.AddNewRow();

                    // The same columns as the per-group lump-sum rows get a value; each value goes
                    // into series so the grand total includes it.
                    for (int i = colsStartToEndCount; i < cols.Count; i++)
                    {
                        table.Rows[rowIndex].Cells[i].Format = styleBudget;
                        if (cols[i].ProductionTextFunction != null)
                        {
                            var value = cols[i].ProductionTextFunction(production.Value);
                            series[i] += value;
                            table.Rows[rowIndex].Cells[i].Value = value;
                        }
                    }

                    table.Rows[rowIndex].Cells[0].ColSpan = colsStartToEndCount;
                    table.Rows[rowIndex].Cells[0].Value = production.Value.Production.Title;
                    table.Rows[rowIndex].Cells[0].Format = style;
                }
            }
            // Final row: the performance count text and the grand total of every summed column.
            rowIndex++;
            table.AddNewRow();
            table.Rows[rowIndex].Cells[0].ColSpan = colsStartToEndCount;
            table.Rows[rowIndex].Cells[0].Value = stackCountText;
            table.Rows[rowIndex].Cells[0].Format = style;

          
            for (int i = 0; i < cols.Count; i++)
            {
                if (cols[i].WithSum)
                {
                    table.Rows[rowIndex].Cells[i].Value = series[i];
                    table.Rows[rowIndex].Cells[i].Format = cols[i].Format;
                }
            }

            // The document holds both header lines, one table per group or a single shared table,
            // and the totals.
            return document;
        }

        /// <summary>
        /// Returns the budget per production id for the report period, or null when budget display
        /// is off or grouping is not by production. CreateDocument relies on that null to skip the
        /// budget rows.
        /// </summary>
        private Dictionary<int, double> LoadBudgetProductionBudgetDict(IList<PerformancesBg> sourceList)
        {
            if (m_settings.ShowBudget && m_settings.BudgetGroupBy.EqualsAny(BudgetGroupBy.ProductionSortByFirstPerformance, BudgetGroupBy.ProductionSortByTitel))
            {
                // Takes every cached budget period that overlaps the report period, so a report
                // spanning two periods draws on both.
                var periods = ts_Global.ts_evt.BasicCache.GetData_C<ts_DataBudgetPeriod_C>(ts_Global.ts_BasicData.BudgetPeriods).Where(n => n.Period.OverlapsWith(m_settings.Filter.Period)).ToList();

                // The budget filter is narrowed to the report's cost centers, production cost
                // types and the productions that have performances in the list.
                var filter = new BudgetFilter(periods)
                                 {
                                     CostCenters = m_settings.CostCenters
                                 };
                filter.SetCostTypesByCostTypeCategory(DataClasses.CostManagement.ts_DataCostTypes.CostTypeCategories.Produktion);
                filter.Productions = sourceList.Select(n => n.Activity.Stueck).Distinct();

                var source = new ts_DataBudget_C(ts_Global.ts_evt.aktConnection, filter);
                // Cost units are loaded so each budget line's production id can be read below.
                source.LoadCostunits(true);

                // Lines without a cost unit or production id are dropped. The rest are grouped per
                // production and summed as the budget amount within the report period. For
                // example, lines of 30,000 and 20,000 give 50,000.
                var budgtDict = source.Where(n => n.CostUnit != null && n.CostUnit.ProductionId != null)
                                .GroupBy(n => n.CostUnit.ProductionId.Value)
                                .ToDictionary(n => n.Key,
                                              n => n.Sum(n2 => n2.BudgtInPeriod(m_settings.Filter.Period)));

                return budgtDict;
            }
            return null;
        }

        /// <summary>
        /// Turns the performance list into titled groups according to the grouping setting. The
        /// group key becomes the title row and sum label in CreateDocument.
        /// </summary>
        private IEnumerable<IGrouping<string, PerformancesBg>> GroupData(IList<PerformancesBg> sourceList)
        {
            IEnumerable<IGrouping<string, PerformancesBg>> dataGroup;
            switch (m_settings.BudgetGroupBy)
            {
                // Groups by title without sorting, so LINQ keeps them in the order their first
                // performance appears in the list.
                case BudgetGroupBy.ProductionSortByFirstPerformance:
                    dataGroup = sourceList.GroupBy(n => n.Activity.Titel);
                    break;
                // The same grouping as above, but the groups are sorted by title.
                case BudgetGroupBy.ProductionSortByTitel:
                    dataGroup = sourceList.GroupBy(n => n.Activity.Titel).OrderBy(n => n.Key);
                    break;
                case BudgetGroupBy.Stage:
                    dataGroup = sourceList.GroupBy(n => n.Activity.Buehne.Name);
                    break;
                // Performances without a price category share one group with an empty key.
                case BudgetGroupBy.PriceGroup:
                    dataGroup = sourceList.GroupBy(n => n.Activity.EffectivPriceCategory != null ? n.Activity.EffectivPriceCategory.Name : string.Empty);
                    break;
                // The fallback groups by year and month name, for example the key "2024 March";
                // the month name follows the current culture.
                default:
                    dataGroup = sourceList.GroupBy(n => n.Start.ToString("yyyy MMMM"));
                    break;
            }

            return dataGroup;
        }

        /// <summary>
        /// Creates a table, adds it to the document at once and writes the caption row as row 0.
        /// The later assignment sets HeaderRowCount to headerCols, which is 2 when a group title
        /// row follows and 1 otherwise.
        /// </summary>
        private static TableElement MakeTable(TsDocument doc, IList<Cell> cols, TsFormat fHeader, int headerCols)
        {
            var t = new TableElement(doc, cols.Count) { HeaderRowCount = 2 };
            t.Format.Border.SetForAllBold();
            t.HeaderRowCount = headerCols;
            t.DefaultRowHeight = -1;
            doc.Elements.Add(t);

            t.AddNewRow();
            // Each table column takes over the column's format, format string and width, so data
            // cells left without an explicit format still follow the column settings.
            for (int i = 0; i < cols.Count; i++)
            {
                t.Cols[i].Format = cols[i].Format;
                t.Cols[i].FormatString = cols[i].StringFormat;
                t.Cols[i].ColWidth = cols[i].ColWidth;
                t.Rows[0].Cells[i].Format = fHeader;
                t.Rows[0].Cells[i].Text = cols[i].Header;
            }

            return t;
        }

        #region ITSDocumentReport members

        /// <summary>
        /// Area text under which the report is listed, taken from the resources.
        /// </summary>
        public string Area
        {
            get { return Properties.Resources.PerformanceCostsIncomeRapport_Area; }
        }

        /// <summary>
        /// Period set from outside; CreateFilter copies it into the filter and the header line.
        /// </summary>
        public Zeitraum Period { get; set; }

        /// <summary>
        /// Any period may be chosen for this report.
        /// </summary>
        public bool AllowFreePeriodSelection { get { return true; } }

        /// <summary>
        /// Owner groups set from outside and passed into the filter by CreateFilter.
        /// </summary>
        public IList<ts_DataGroup> OwnerGroups { get; set; }

        #endregion ITSDocumentReport members

        /// <summary>
        /// Has no body, so a season change leaves this report's settings untouched.
        /// </summary>
        public void OnSeasonChanged(ts_DataSpielzeit season)
        {
        }

        /// <summary>
        /// Access to the report falls under the Stuecke permission area.
        /// </summary>
        public ts_DataUserGruppe.ts_Berechtigungsbereich? PermissionArea
        {
            get { return ts_DataUserGruppe.ts_Berechtigungsbereich.Stuecke; }
        }

        /// <summary>
        /// Returns null and offers no predefined periods.
        /// </summary>
        public IList<Tuple<Zeitraum, string, ts_DataSpielzeit>> GetPeriod()
        {
            return null;
        }

        /// <summary>
        /// One table column. TextFunction yields the cell value per performance, and FormatFunction
        /// yields its format. ProductionTextFunction, when present, supplies the value in
        /// production lump-sum rows.
        /// </summary>
        private class Cell
        {
            /// <summary>
            /// Shorthand for columns without a format string that are not summed.
            /// </summary>
            public Cell([NotNull] Func<PerformancesBg, object> funk, [NotNull] Func<PerformancesBg, TsFormat, TsFormat> format, int colWidth, string header) : this(funk,format,colWidth,header, null,false)
            {}

            /// <summary>
            /// StringFormat becomes the table column's format string. WithSum decides whether
            /// values are added into group and grand totals.
            /// </summary>
            public Cell([NotNull] Func<PerformancesBg, object> funk, [NotNull] Func<PerformancesBg, TsFormat, TsFormat> format, int colWidth, string header, string stringFormat, bool withSum)
            {
                TextFunction = funk;
                FormatFunction = format;
                ColWidth = colWidth;
                Header = header;
                WithSum = withSum;
                StringFormat = stringFormat;
            }

            /// <summary>
            /// Null for columns that have no lump-sum counterpart; such cells stay empty in
            /// lump-sum rows.
            /// </summary>
            [CanBeNull]
            public Func<ProductionBG, double> ProductionTextFunction { get; set; }
            /// <summary>
            /// Called on every performance row; its result is converted to double when the column
            /// is summed.
            /// </summary>
            [NotNull]
            public Func<PerformancesBg, object> TextFunction { get; set; }
            /// <summary>
            /// Receives the performance and the column's Format and returns the format for that
            /// cell.
            /// </summary>
            [NotNull]
            public Func<PerformancesBg, TsFormat, TsFormat> FormatFunction { get; set; }
            /// <summary>
            /// Column width handed to the table column in MakeTable.
            /// </summary>
            public int ColWidth { get; set; }
            /// <summary>
            /// Caption written into the table's header row.
            /// </summary>
            public string Header { get; set; }
            public string StringFormat { get; set; }
            /// <summary>
            /// Only summed columns receive values in sum, total and lump-sum rows.
            /// </summary>
            public bool WithSum { get; set; }
            /// <summary>
            /// Also used directly for sum cells and as the table column's default format.
            /// </summary>
            public TsFormat Format { get; set; }
        }
    }
}
