/*
 * Builds a two-column, A4 budget report of contract fees for a period, with one table per contract
 * role and a closing table of grand totals. CreateFilter copies the settings control's choices
 * into fields, and CreateDocument reads only those fields, so CreateFilter must run first.
 * CreateDocument asks a CastFeeManager for fees, filters them by cost center, and optionally loads
 * calculated guest-fee information. CreateTable then renders each contract. While it does so, it
 * fills a per-contract sum model and one shared total model, and the final totals table reads that
 * total model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Budget.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Cast;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Budget
{
    public class PrintContract : TSDocumentReportBase, ITSDocumentArtisticReport
    {
        /// <summary>
        /// Standard .NET currency format string, so amounts are rendered with the current culture's
        /// currency symbol and decimals.
        /// </summary>
        private const string NumberFormat = "C";

        /// <summary>
        /// Report period, copied from Period in CreateFilter; the fee manager, tax lookup, season
        /// lookup and header all use it.
        /// </summary>
        private Zeitraum m_period;
        private IEnumerable<ts_DataPersContractStatus> m_statusTyp;
        private IEnumerable<ts_DataPersContractType> m_contractType;
        private PrintContractSettings m_printContractSettings;
        private IEnumerable<ts_DataStueck> m_productions;
        private IEnumerable<ts_DataRolleLeitung> m_actorTeam;
        private readonly ContractBudgetReportSettingsView m_control;
        private IList<ts_DataCastStatus> m_castStatus;
        /// <summary>
        /// Cost-center filter held as a set for fast Contains checks; null means GetFeeItems keeps
        /// items of every cost center.
        /// </summary>
        private HashSet<ts_DataCostCenter> m_costcenter;
        private IList<ts_DataPersContractDateStatus> m_castContractDateStatus;
        private string m_caption;

        /// <summary>
        /// The settings view is created once and kept for the report's lifetime; SettingsControl
        /// exposes it and CreateFilter reads it.
        /// </summary>
        public PrintContract()
        {
            m_control = new ContractBudgetReportSettingsView();
        }

        public override bool CreateFilter(out string msg)
        {
            // Settings are saved before they are read, so the values snapshotted below match what
            // the view persists.
            m_control.SaveSetings();
            m_productions = m_control.Productions;
            m_printContractSettings = m_control.Settings;
            m_period = Period;
            m_contractType = m_control.ContractTypes;
            m_statusTyp = m_control.StatusTyps;
            m_actorTeam = m_control.RoleTypes;
            m_castStatus = m_control.CastStatus;
            m_caption = m_control.GetFilterCaption();

            // A null selection is kept as null rather than an empty set, because an empty set
            // would filter out every fee item.
            if (m_control.CostCenters != null)
                m_costcenter = new HashSet<ts_DataCostCenter>(m_control.CostCenters);
            else
            {
                m_costcenter = null;
            }

            // After these assignments, all later steps use only the fields, so later edits in the
            // view have no effect until CreateFilter runs again.
            m_castContractDateStatus = m_control.CastContractDateStatus;

            // The local filter never fails on its own, so the result and message come from the
            // base implementation.
            return base.CreateFilter(out msg);
        }

        /// <summary>
        /// simple converter to brings categories into a useful order
        /// </summary>
        private int MaturityCostTypeOrderConverter(MaturityCostType costtype)
        {
            // Sort key for cost-type groups inside a contract table: Casual 0, Rehearsal 1,
            // ProductionSpecific 2, Monthly 3, Performance 4, anything else 5. Casual must come
            // before Performance because AddFeeCostTypeRow prints the running performance fee
            // right after the Casual group. Only Casual fees have been added at that point.
            switch (costtype)
            {
                    case MaturityCostType.Performance:
                    return 4;
                    case MaturityCostType.Rehearsal:
                    return 1;
                    case MaturityCostType.Casual:
                    return 0;
                    case MaturityCostType.ProductionSpecific:
                    return 2;
                    case MaturityCostType.Monthly:
                    return 3;
                default:
                    return 5;
            }
        }

        protected override TsDocument CreateDocument()
        {
            // Fees are loaded before the document exists. Cast fees are fetched once and shared by
            // the fee-item list and the guest-fee lookup.
            var manager = GetManager();
            var castFee = GetCastFee(manager);
            var feeItems = GetFeeItems(castFee, manager);
            var infos = GetCastInformation(castFee);

            var document = InitializeDocument();

            CreateDocumentHeader(document);
            // The header goes in first, so it precedes every contract table in the element list.
            CreateTable(document, feeItems, infos);
            
            return document;
        }

        public override string Caption
        {
            get { return Properties.Resources.PrintContract_Caption; }
        }

        private CastFeeManager GetManager()
        {
            // The manager is always asked for charge and rehearsal-calculation items. Each list
            // filter is copied into a HashSet, and a filter with no selection is passed as null
            // instead of an empty set.
            return new CastFeeManager(m_period, ts_Module.Production)
            {
                ContractTypesFilter = m_contractType,
                AddChargesItems = true,
                AddCalculationIRehearsalItems = true,
                ActorTeamFilter = m_actorTeam == null ? null : new HashSet<ts_DataRolleLeitung>(m_actorTeam),
                ContractStatusFilter = m_statusTyp,
                ProductionsFilter = m_productions,
                CastContractDateStatusFilter = m_castContractDateStatus == null ? null : new HashSet<ts_DataPersContractDateStatus>(m_castContractDateStatus),
                CastStatusFilter = m_castStatus == null ? null : new HashSet<ts_DataCastStatus>(m_castStatus),
                UseDateMaturity = m_printContractSettings.UseDateMaturity
            };
        }

        /// <summary>
        /// Fees are fetched through the manager's GetCastFees call.
        /// </summary>
        private IList<FeeCastItems> GetCastFee(CastFeeManager manager)
        {
            return manager.GetCastFees();
        }

        /// <summary>
        /// Returns guest-fee information keyed by contract role and displayed-name type. It returns
        /// null when WithCalculatedGuestFee is off, but the season and any productions are still
        /// loaded first.
        /// </summary>
        private Dictionary<Tuple<ts_DataPersContractRolle, DisplayedNameType>, List<CastInformation>> GetCastInformation(IEnumerable<FeeCastItems> castFees)
        {
            // Uses the first season that overlaps the period, so a period that spans two seasons
            // only looks at the earlier one's productions.
            var season = ts_DataSpielzeit_C.GetFirstOverlappingSeasons(m_period);

            var roleGroupFilter = m_productions;
            // If no productions were chosen, every production of that season is loaded with its
            // roles, taking the groups that belong to the production module.
            if (roleGroupFilter == null)
            {
                var productions = new ts_DataStueck_C(
                    ts_evt.aktConnection,
                    new ProductionFilter
                    {
                        Season = season
                    });
                productions.LoadRoles(ts_evt.BasicCache.
                    GetData_C<ts_DataGroup_C>
                    (ts_BasicData.Group).
                    Where(n => n.Modul == ts_Module.Production));
                roleGroupFilter = productions;
            }

            // The role filter and the contract roles of the fetched cast fees are passed along, so
            // guest fees are worked out for the selected productions.
            return m_printContractSettings.WithCalculatedGuestFee ? 
                BudgetReporthelper.LoadCastInfoForCalculatedGuestFee(
                season, 
                roleGroupFilter.ToList(), 
                castFees.Select(cf => cf.ContractRole).ToList(),
                m_actorTeam) 
                : null;
        }

        private IEnumerable<IFeeItem> GetFeeItems(IEnumerable<FeeCastItems> castFees, CastFeeManager manager)
        {
            // Union removes duplicate items, so an item returned both as a cast fee and as a
            // production fee appears once.
            IEnumerable<IFeeItem> feeItems = castFees.Select(n => (IFeeItem)n).Union(manager.GetProductionFees());

            if (m_printContractSettings.WithMonthlyFee)
                feeItems = feeItems.Union(manager.GetMonthlyFees());

            // With a cost-center filter, items whose contract has no effective cost center are
            // dropped as well as those with another cost center.
            if (m_costcenter != null)
                return feeItems.Where(n => n.ContractRole.PersContract.EffectiveCostCenter != null && m_costcenter.Contains(n.ContractRole.PersContract.EffectiveCostCenter));

            return feeItems;
        }

        private PrintContractTotalSumModel PrepareDocumentData()
        {
            // Every total starts at zero. The per-contract row helpers add into this model, and
            // AddTotalsSumTable prints it.
            var totalSumModel = new PrintContractTotalSumModel
            {
                SalesTaxValue = 0,
                FeeSumPerformance = 0,
                FeeSumRehearsal = 0,
                AgencySum = 0,
                SocialCostsSum = 0,
                ChargesSum = 0,
                SalesTaxsum = 0
            };

            // The tax rate is looked up for the period's start date. Without agency sales tax it
            // stays 0, so every VAT product below is 0.
            if (m_printContractSettings.WithAgencySalesTax)
                totalSumModel.SalesTaxValue = Dependency.Resolve<ITaxService>().GetTaxValue(ts_DataTaxes.TaxType.Productions, m_period.Start);

            return totalSumModel;
        }

        private void CreateTable(TsDocument document, IEnumerable<IFeeItem> feeItems,  Dictionary<Tuple<ts_DataPersContractRolle, DisplayedNameType>, List<CastInformation>> infos)
        {
            var totalModel = PrepareDocumentData();

            // One table per contract role, ordered by person name; a role with fees of several
            // cost types still gets a single table.
            foreach (var contractRole in feeItems.GroupBy(n => n.ContractRole).OrderBy(n => n.Key.PersContract.PersonName))
            {
                var sumModel = new PrintContractSumModel();
                // Social-cost percentage from the contract type; it stays 0 unless social costs
                // are enabled, which suppresses the social-cost row.
                var socialCostsProContract = 0d;

                if (m_printContractSettings.WithSocialCost)
                    socialCostsProContract = contractRole.Key.PersContract.ContractType.Abgaben;

                // Charges, agency percent and the foreigner-tax flag come from the contract
                // detail. Without a detail they keep the sum model's initial values.
                if (contractRole.Key.PersContract != null && contractRole.Key.PersContract.ContractDetail != null)
                {
                    if (m_printContractSettings.WithChages)
                        sumModel.PerCastCharges = contractRole.Key.PersContract.ContractDetail.ReiseKostenProVst + contractRole.Key.PersContract.ContractDetail.UnterkunftProVst;

                    if (m_printContractSettings.WithAgency)
                        sumModel.AgencyPercent = contractRole.Key.PersContract.ContractDetail.AgentProz;

                    sumModel.ForeignerTax = contractRole.Key.PersContract.ContractDetail.AuslaenderSteuer;
                }

                var tablePerContract = GetNewTable(document);
                CreateTableHeader(tablePerContract, contractRole);

                // Fee rows are grouped by cost type and ordered by MaturityCostTypeOrderConverter.
                // Each group gets a rule under its last row, followed by an optional subtotal row.
                foreach (var grouped in contractRole.GroupBy(n => n.CostType).OrderBy(n => MaturityCostTypeOrderConverter(n.Key)))
                {
                    foreach (var item in grouped)
                    {
                        AddCastFeeRow(tablePerContract, grouped.Key, contractRole.Key, item, sumModel, totalModel);
                    }

                    // formattings:
                    var rowToChange = tablePerContract.Rows[tablePerContract.Rows.Count - 1];
                    // The cell's format is replaced with a clone before the border is changed, so
                    // the change lands on this cell's own copy.
                    rowToChange.Cells[0].Format = rowToChange.Cells[0].Format.Clone();
                    rowToChange.Cells[0].Format.Border.Bottom.BorderStyle = TsBorder.TsBorderStyle.Single;
                    rowToChange.Cells[0].Format.Border.Bottom.Width = 0.2;
                    rowToChange.Cells[1].Format = rowToChange.Cells[1].Format.Clone();
                    rowToChange.Cells[1].Format.Border.Bottom.BorderStyle = TsBorder.TsBorderStyle.Single;
                    rowToChange.Cells[1].Format.Border.Bottom.Width = 0.2;

                    AddFeeCostTypeRow(tablePerContract, grouped.Key, sumModel);
                }

                // format summen rows
                if (sumModel.SalesTaxProContract > 0)
                    AddSalesTaxSum(tablePerContract, sumModel, totalModel);

                // Agency cost needs both a percentage and a positive performance-plus-rehearsal
                // fee, since it is computed from that base.
                if (sumModel.AgencyPercent > 0 && (sumModel.FeeProContractPerformance + sumModel.ProContractRehearsalFee) > 0)
                    AddAgencyRow(tablePerContract, sumModel, totalModel);

                // Charges need counted performances, and only Casual items of type FeeCastItems
                // are counted. A contract with only Performance rows therefore gets no charges
                // row.
                if (sumModel.CountPerformancePerContract > 0 && sumModel.PerCastCharges > 0)
                    AddCastChargesRow(tablePerContract, sumModel, totalModel);

                // Social costs are skipped for contracts taxed as foreigners. Otherwise they take
                // the percentage of performance-plus-rehearsal fees.
                if (!sumModel.ForeignerTax && socialCostsProContract > 0 && (sumModel.ProContractRehearsalFee + sumModel.FeeProContractPerformance) > 0)
                    AddSocialCostRow(tablePerContract, socialCostsProContract, sumModel, totalModel);

                // All rows written so far form one group that may not be split. The blank row
                // added next lies outside the group and separates this table from the next.
                tablePerContract.RowGroups.Add(new TableElement.RowGroup
                {
                    CanSplit = false,
                    StartIndex = 0,
                    Length = tablePerContract.Rows.Count
                });

                tablePerContract.AddNewRow();

                document.Elements.Add(tablePerContract);

                // Performance fees reach the grand total only here, once per contract. Rehearsal
                // fees and fixed charges are added item by item in AddCastFeeRow instead.
                totalModel.FeeSumPerformance += sumModel.FeeProContractPerformance;
            }

            // A null infos means calculated guest fees were not requested, so no guest table is
            // written.
            if (infos != null)
                CreateGuestNnTable(document, infos);

            // table of total sums
            AddTotalsSumTable(document, totalModel);
        }

        private void AddTotalsSumTable(TsDocument document, PrintContractTotalSumModel totalModel)
        {
            var tableTotalSum = GetNewTable(document);
            var rowSum = tableTotalSum.AddNewRow();
            rowSum.Cells[0].Text = Properties.Resources.PrintContract_Phrase_PerformanceFee;
            rowSum.Cells[1].SetNumericValue(totalModel.FeeSumPerformance, NumberFormat);

            rowSum = tableTotalSum.AddNewRow();
            rowSum.Cells[0].Text = Properties.Resources.PrintContract_Phrase_RehearsalFee2;
            rowSum.Cells[1].SetNumericValue(totalModel.FeeSumRehearsal, NumberFormat);

            // Sales tax appears only when some contract contributed tax. Agency, charges and
            // social-cost lines follow their settings even when the value is 0.
            if (totalModel.SalesTaxsum > 0)
            {
                rowSum = tableTotalSum.AddNewRow();
                rowSum.Cells[0].Text = Properties.Resources.PrintContract_SalesTax;
                rowSum.Cells[1].SetNumericValue(totalModel.SalesTaxsum, NumberFormat);
            }

            if (m_printContractSettings.WithAgency)
            {
                rowSum = tableTotalSum.AddNewRow();
                rowSum.Cells[0].Text = Properties.Resources.PrintContract_Phrase_AgencyCostsSum;
                rowSum.Cells[1].SetNumericValue(totalModel.AgencySum, NumberFormat);

                if (m_printContractSettings.WithAgencySalesTax)
                {
                    rowSum = tableTotalSum.AddNewRow();
                    rowSum.Cells[0].Text = string.Format(Properties.Resources.PrintContract_Phrase_VAT, totalModel.SalesTaxValue);
                    // VAT on agency is the summed agency cost times the rate, e.g. 300 * 19 / 100
                    // = 57.
                    rowSum.Cells[1].SetNumericValue(totalModel.AgencySum * totalModel.SalesTaxValue/100, NumberFormat);
                }
            }

            if (m_printContractSettings.WithChages)
            {
                rowSum = tableTotalSum.AddNewRow();
                rowSum.Cells[0].Text = Properties.Resources.PrintContract_Phrase_ChargesSum;
                rowSum.Cells[1].SetNumericValue(totalModel.ChargesSum, NumberFormat);
            }

            if (m_printContractSettings.WithSocialCost)
            {
                rowSum = tableTotalSum.AddNewRow();
                rowSum.Cells[0].Text = Properties.Resources.PrintContract_Phrase_SocialCostsSum;
                rowSum.Cells[1].SetNumericValue(totalModel.SocialCostsSum, NumberFormat);
            }

            rowSum = tableTotalSum.AddNewRow();
            rowSum.Cells[0].Text = Properties.Resources.PrintContract_Phrase_FinalSum;
            // Example: 2000 performance + 1000 rehearsal + 300 agency + 600 charges + 600 social +
            // 0 tax = 4500. With a 19 rate, 57 agency VAT is added below, giving 4557.
            var sumValue = totalModel.FeeSumPerformance +
                        totalModel.FeeSumRehearsal +
                        totalModel.AgencySum +
                        totalModel.ChargesSum +
                        totalModel.SocialCostsSum +
                        totalModel.SalesTaxsum;

            // Agency VAT is never stored in the total model, so it is recomputed here from
            // AgencySum and the rate.
            if (m_printContractSettings.WithAgencySalesTax)
                sumValue += totalModel.AgencySum * totalModel.SalesTaxValue / 100;

            rowSum.Cells[1].SetNumericValue(sumValue, NumberFormat);

            // Empty text element used as spacing before the totals table.
            document.Elements.Add(new TextElement(document));

            tableTotalSum.RowGroups.Add(new TableElement.RowGroup
            {
                CanSplit = false,
                StartIndex = 0,
                Length = tableTotalSum.Rows.Count
            });
            document.Elements.Add(tableTotalSum);
        }

        /// <summary>
        /// Social cost is a percentage of this contract's performance and rehearsal fees, e.g.
        /// (2000 + 1000) * 20 / 100 = 600. The same value is printed and added to the grand total.
        /// </summary>
        private static void AddSocialCostRow(TableElement table, double socialCostsProContract,
            PrintContractSumModel sumModel, PrintContractTotalSumModel totalModel)
        {
            var rowCast = table.AddNewRow();
            rowCast.Cells[0].Text = string.Format(Properties.Resources.PrintContract_Phrase_SocialCosts, socialCostsProContract);
            rowCast.Cells[1].SetNumericValue((sumModel.ProContractRehearsalFee + sumModel.FeeProContractPerformance) * socialCostsProContract / 100, NumberFormat);

            totalModel.SocialCostsSum += (sumModel.ProContractRehearsalFee + sumModel.FeeProContractPerformance) * socialCostsProContract / 100;
        }

        /// <summary>
        /// Charges are the per-performance amount times the counted performances, e.g. 200 * 3 =
        /// 600. The label shows both the count and the per-performance amount.
        /// </summary>
        private static void AddCastChargesRow(TableElement table, PrintContractSumModel sumModel, PrintContractTotalSumModel totalModel)
        {
            var rowCast = table.AddNewRow();
            rowCast.Cells[0].Text = string.Format(Properties.Resources.PrintContract_Phrase_TravelCosts, sumModel.CountPerformancePerContract, sumModel.PerCastCharges.ToString("C"));
            rowCast.Cells[1].SetNumericValue(sumModel.PerCastCharges * sumModel.CountPerformancePerContract, NumberFormat);

            totalModel.ChargesSum += sumModel.PerCastCharges * sumModel.CountPerformancePerContract;
        }

        /// <summary>
        /// Agency cost is the percentage of performance and rehearsal fees, e.g. (2000 + 1000) * 10
        /// / 100 = 300. Only the net amount enters AgencySum.
        /// </summary>
        private void AddAgencyRow(TableElement table, PrintContractSumModel sumModel,
            PrintContractTotalSumModel totalModel)
        {
            var rowCast = table.AddNewRow();
            rowCast.Cells[0].Text = string.Format(Properties.Resources.PrintContract_Phrase_AgencyCosts, sumModel.AgencyPercent);
            var temp = (sumModel.FeeProContractPerformance + sumModel.ProContractRehearsalFee) * sumModel.AgencyPercent / 100;
            rowCast.Cells[1].SetNumericValue(temp, NumberFormat);
            totalModel.AgencySum += temp;

            // The per-contract VAT row is printed only; it is not accumulated, because the totals
            // table recomputes VAT from AgencySum.
            if (m_printContractSettings.WithAgencySalesTax)
            {
                rowCast = table.AddNewRow();
                rowCast.Cells[0].Text = string.Format(Properties.Resources.PrintContract_Phrase_VAT, totalModel.SalesTaxValue);
                rowCast.Cells[1].SetNumericValue(temp * totalModel.SalesTaxValue / 100, NumberFormat);
            }
        }

        /// <summary>
        /// Prints the contract's accumulated sales tax and adds it to the grand total.
        /// </summary>
        private void AddSalesTaxSum(TableElement tablePerContract, PrintContractSumModel sumModel, PrintContractTotalSumModel totalModel)
        {
            var rowCastSum = tablePerContract.AddNewRow();
            rowCastSum.Cells[0].Text = Properties.Resources.PrintContract_SalesTax;
            rowCastSum.Cells[1].SetNumericValue(sumModel.SalesTaxProContract, NumberFormat);

            totalModel.SalesTaxsum += sumModel.SalesTaxProContract;
        }

        /// <summary>
        /// Only the Casual group gets a subtotal. Casual sorts before Performance, so
        /// FeeProContractPerformance holds just the Casual fees at this point.
        /// </summary>
        private void AddFeeCostTypeRow(TableElement tablePerContract, MaturityCostType key, PrintContractSumModel sumModel)
        {
            if (key == MaturityCostType.Casual)
            {
                var rowCastSum = tablePerContract.AddNewRow();
                rowCastSum.Cells[0].Text = Properties.Resources.PrintContract_Phrase_PerformanceCount;
                rowCastSum.Cells[1].SetNumericValue(sumModel.FeeProContractPerformance, NumberFormat);
            }
        }

        /// <summary>
        /// Writes one fee row and adds its fee into the running sums matching its cost type. The
        /// row label depends on whether the item is a casual performance.
        /// </summary>
        private void AddCastFeeRow(TableElement table, MaturityCostType key, ts_DataPersContractRolle contractRole, IFeeItem castFee, PrintContractSumModel sumModel, PrintContractTotalSumModel totalModel)
        {
            var rowCast = table.AddNewRow();

            // The exact runtime type must be FeeCastItems; a subclass would fall to the generic
            // label below.
            if (key == MaturityCostType.Casual && typeof(FeeCastItems) == castFee.GetType())
            {
                var item = (FeeCastItems)castFee;
                // Label is the date plus the short name of the first cast's performance type;
                // Casts must hold at least one entry, or First throws.
                rowCast.Cells[0].Text += StringExtensions.AddWithSpace(castFee.Date.ToShortDateString(), item.Casts.First().AuffTyp.ShortName);
                // With role id 0, the titles of all the item's performances are appended in
                // brackets, joined by "/".
                if (contractRole.RolleId == 0)
                    rowCast.Cells[0].Text = StringExtensions.AddWithBrackets(rowCast.Cells[0].Text, item.Casts.JoinToString("/", n => n.Auff.Titel));
                // Only these casual performance rows count toward the charges multiplier.
                sumModel.CountPerformancePerContract++;
            }
            else
            {
                // Other items are labelled with the cost-type text and the date in brackets.
                rowCast.Cells[0].Text += StringExtensions.AddWithBrackets(key.ConvertToString(), castFee.Date.ToShortDateString());
            }
            rowCast.Cells[1].SetNumericValue(castFee.Fee, NumberFormat);

            // Sales tax is collected for every cost type when WithFeeSalesTax is set. The fee
            // itself goes to rehearsal, performance or fixed-charge sums.
            switch (castFee.CostType)
            {
                case MaturityCostType.Rehearsal:
                    sumModel.ProContractRehearsalFee += castFee.Fee;
                    if (m_printContractSettings.WithFeeSalesTax)
                        sumModel.SalesTaxProContract += castFee.SalesTaxValue;
                    totalModel.FeeSumRehearsal += castFee.Fee;
                    break;
                case MaturityCostType.Performance:
                case MaturityCostType.Casual:
                    sumModel.FeeProContractPerformance += castFee.Fee;
                    if (m_printContractSettings.WithFeeSalesTax)
                        sumModel.SalesTaxProContract += castFee.SalesTaxValue;
                    break;
                case MaturityCostType.ProductionSpecific:
                case MaturityCostType.Monthly:
                    sumModel.FixCharges += castFee.Fee;
                    if (m_printContractSettings.WithFeeSalesTax)
                        sumModel.SalesTaxProContract += castFee.SalesTaxValue;
                    // Fixed production-specific and monthly fees go into the grand charges total,
                    // next to the travel and lodging charges.
                    totalModel.ChargesSum += castFee.Fee;
                    break;
                default:
                    // Any cost type outside these five stops document creation with an exception.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The header is the person name spanning both columns. A role, when present, adds a second
        /// row with the production title and role in brackets and a rule below.
        /// </summary>
        private void CreateTableHeader(TableElement table, IGrouping<ts_DataPersContractRolle, IFeeItem> contractRole)
        {
            var rowHeader = table.AddNewRow();
            rowHeader.Cells[0].Text = contractRole.Key.PersContract.PersonName;
            rowHeader.Cells[0].ColSpan = 2;

            // Contract roles without a role get only the name row and no rule.
            if (contractRole.Key.Role == null)
                return;

            rowHeader = table.AddNewRow();
            rowHeader.Cells[0].Text = StringExtensions.AddWithBrackets(contractRole.Key.Role.Stueck.Title, contractRole.Key.Role.Rolle);
            rowHeader.Cells[0].ColSpan = 2;
            rowHeader.Format.Border.Bottom.BorderStyle = TsBorder.TsBorderStyle.Single;
            rowHeader.Format.Border.Bottom.Width = 0.2;
        }

        /// <summary>
        /// Every table in the report has two columns: a 50-wide label column and a 30-wide amount
        /// column. It uses the default font family at size 9.
        /// </summary>
        private TableElement GetNewTable(TsDocument document)
        {
            var tableTotalSum = new TableElement(document, 2);
            tableTotalSum.Format.Font = new Font(tableTotalSum.Format.Font.FontFamily, 9);
            tableTotalSum.Cols[0].ColWidth = 50;
            tableTotalSum.Cols[1].ColWidth = 30;

            return tableTotalSum;
        }

        /// <summary>
        /// Header text is the caption and the period, with the filter caption appended through
        /// AddLine, then an empty line.
        /// </summary>
        private void CreateDocumentHeader(TsDocument document)
        {
            var header = new HeaderElement(document);
            header.Left.Add(new TextElement(document, string.Format("{0}: {1}", Caption, m_period.ToString().AddLine(m_caption))));
            header.Left.Add(new TextElement(document));

            document.Elements.Add(header);
        }

        /// <summary>
        /// A4 page laid out in two print columns, with a default footer that is also used in
        /// templates.
        /// </summary>
        private TsDocument InitializeDocument()
        {
            var document = new TsDocument
            {
                PageMargins = new TsPageMargins
                {
                    Top = 10,
                    Bottom = 10,
                    Left = 12,
                    Right = 10
                },
                PaperKind = PaperKind.A4,
                PrintLayoutColumns = 2,
                UseDefaultFooterInTemplate = true
            };
            // The footer is set after UseDefaultFooterInTemplate is assigned in the initializer.
            document.SetDefaultFooter();

            return document;
        }

        /// <summary>
        /// Lists unnamed ("Nn") guest fees summed per production. The dictionary must contain the
        /// key made of a null contract role and DisplayedNameType.Nn, or the indexer throws.
        /// </summary>
        private void CreateGuestNnTable(TsDocument document, Dictionary<Tuple<ts_DataPersContractRolle, DisplayedNameType>, List<CastInformation>> infos)
        {
            var guestNnGroup =
                infos[Tuple.Create<ts_DataPersContractRolle, DisplayedNameType>(null, DisplayedNameType.Nn)]
                        .GroupBy(i => i.BasicCast.Role.Stueck);

            //Header
            var table = GetNewTable(document);
            var rowHeader = table.AddNewRow();
            rowHeader.Format.Border.Bottom.BorderStyle = TsBorder.TsBorderStyle.Single;
            rowHeader.Format.Border.Bottom.Width = 0.2;
            rowHeader.Cells[0].Text = Properties.Resources.PrintContract_CreateGuestNnTable_Header;
            rowHeader.Cells[0].ColSpan = 2;
            
            foreach (var groupedStueck in guestNnGroup)
            {
                var sum = groupedStueck.Sum(d => d.Fee);

                // Productions whose guest fees sum to zero get no row.
                if (Math.Abs(sum) <= 0) continue;

                var rowCast = table.AddNewRow();
                rowCast.Cells[0].Text = groupedStueck.Key.Titel;
                rowCast.Cells[1].SetNumericValue(sum, NumberFormat);
            }

            // Empty text element used as spacing before the guest table.
            document.Elements.Add(new TextElement(document));

            // The guest table, header included, is kept as one group that may not be split.
            table.RowGroups.Add(new TableElement.RowGroup
            {
                CanSplit = false,
                StartIndex = 0,
                Length = table.Rows.Count
            });
            document.Elements.Add(table);
        }

        public string Area
        {
            get { return Properties.Resources.PrintContract_Area; }
        }

        /// <summary>
        /// Set from outside before CreateFilter runs, which copies it into m_period.
        /// </summary>
        public Zeitraum Period { get; set; }

        public bool AllowFreePeriodSelection
        {
            get { return true; }
        }

        public IList<ts_DataGroup> OwnerGroups { get; set; }

        /// <summary>
        /// A season change reloads the productions offered in the settings view; the report's own
        /// filter changes only at the next CreateFilter.
        /// </summary>
        public void OnSeasonChanged(ts_DataSpielzeit season)
        {
            m_control.LoadProductions(season);
        }

        public ts_DataUserGruppe.ts_Berechtigungsbereich? PermissionArea
        {
            get { return ts_DataUserGruppe.ts_Berechtigungsbereich.Budget; }
        }

        /// <summary>
        /// Returns null rather than a list of predefined periods.
        /// </summary>
        public IList<Tuple<Zeitraum, string, ts_DataSpielzeit>> GetPeriod()
        {
            return null;
        }

        public override Control SettingsControl
        {
            get { return m_control; }
        }
    }
}
