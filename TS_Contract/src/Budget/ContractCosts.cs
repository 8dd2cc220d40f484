/*
 * Builds budget models that set a budget figure against what contracts will cost in a period. The
 * two querying LoadBudget overloads read budget-relevant contracts and budget rows through
 * ts_evt.aktConnection and the cached Budget cost types. They then pass contracts and a summed
 * budget to the core overload. That overload prices each contract through CalculateContract and
 * files it by contract status. Pricing either evaluates the contract type's formula or adds up the
 * fees and salaries of the contract's roles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.CostManagement;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Summen;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Contract.Budget
{
    public static class ContractCosts
    {
        /// <summary>
        /// Loads and prices one production and cost center. A given excludeContract is priced on
        /// its own into NewContract rather than into the lists.
        /// </summary>
        public static BudgetModel LoadBudget([NotNull] ts_DataBudgetPeriod budgetPeriod,
            [NotNull] ts_DataStueck production, [NotNull] ts_DataCostCenter costCenter,
            [CanBeNull] ts_DataPersContract excludeContract)
        {
            var connection = ts_evt.aktConnection;
            var contractFilter = new ContractFilter
                                 {
                                     Period = budgetPeriod.Period, 
                                     IsBudgetRelevant = true, 
                                     Productions = new[] {production}, 
                                     CostCenterOrCostCenterNull = new[] {costCenter}
                                 };

            // Narrows the loaded contracts to those whose EffectiveCostCenter equals the given
            // cost center.
            var contracts = new ts_DataPersContract_C(connection, contractFilter).Where(n => n.EffectiveCostCenter == costCenter).ToList();
            // Only cost types in the Budget category count towards the budget figure.
            var costTypes = ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.MoneyTypes).Where(ct => ct.CostTypeCategory == ts_DataCostTypes.CostTypeCategories.Budget);
            var item = new ts_DataBudget_C(ts_evt.aktConnection, new BudgetFilter(budgetPeriod) { Production = production, CostCenter = costCenter, CostTypes = costTypes });
            // Sum over no rows is 0, so a missing budget gives a model with Budget 0.
            var budget = item.Sum(n => n.UnblockedBudgetValue);

            return LoadBudget(budgetPeriod, production, costCenter, excludeContract, contracts, budget);
        }

        /// <summary>
        /// Batch variant: a single contract query and a single budget query cover all pairs, which
        /// are then split in memory. Models come out production-major: 2 productions and 3 cost
        /// centers give 6 models, the first three for the first production.
        /// </summary>
        public static IList<BudgetModel> LoadBudget([NotNull] ts_DataBudgetPeriod budgetPeriod, [NotNull] IList<ts_DataStueck> productions, [NotNull] IList<ts_DataCostCenter> costCenters)
        {
           var connection = ts_evt.aktConnection;
            var contractFilter = new ContractFilter
                                 {
                                     Period = budgetPeriod.Period, IsBudgetRelevant = true, 
                                     Productions = productions, CostCenterOrCostCenterNull = costCenters
                                 };

            var contracts = new ts_DataPersContract_C(connection, contractFilter).Where(n => costCenters.Contains(n.EffectiveCostCenter)).ToList();
            var costTypes = ts_evt.BasicCache.GetData_C<ts_DataCostTypes_C>(ts_BasicData.MoneyTypes).Where(ct => ct.CostTypeCategory == ts_DataCostTypes.CostTypeCategories.Budget);
            var filter = new BudgetFilter(budgetPeriod)
                {
                    Productions = productions, 
                    CostCenters = costCenters, 
                    CostTypes = costTypes
                };

            filter.SetCostTypesByCostTypeCategory(ts_DataCostTypes.CostTypeCategories.Budget);

            var item = new ts_DataBudget_C(ts_evt.aktConnection, filter);
            var budgetModels = new List<BudgetModel>(productions.Count * costCenters.Count);

            foreach (var production in productions)
            {
                foreach (var costCenter in costCenters)
                {
                    // A contract belongs to the pair when its cost center matches and any role
                    // names the production directly or through its Role's Stueck. A contract tied
                    // to several productions is therefore counted under each of them.
                    var productionCostCenterContracts = contracts.Where(n => n.EffectiveCostCenter == costCenter && (n.ContractRolle.Where(np => np.Production != null).Select(np => np.Production).Contains(production) || n.ContractRolle.Where(np => np.Role != null).Select(np => np.Role.Stueck).Contains(production))).ToList();
                    // Budget rows reach a production through cost units. Rows without a cost unit
                    // are dropped, and a row counts when the production lists the same CostUnit.
                    var filteredBudgets = item.Where(n => n.CostUnit != null && n.CostCenter == costCenter && production.CostUnits.Any(x => x.CostUnit == n.CostUnit)).ToList();
                    var budgetModel = LoadBudget(budgetPeriod, production, costCenter, null, productionCostCenterContracts, filteredBudgets.Sum(n => n.UnblockedBudgetValue));

                   budgetModels.Add(budgetModel);
                }
            }

            return budgetModels;
        }

        /// <summary>
        /// Core overload: it queries nothing and only prices and sorts the contracts it is given.
        /// The budget is taken as is.
        /// </summary>
        public static BudgetModel LoadBudget([NotNull] ts_DataBudgetPeriod budgetPeriod, [NotNull] ts_DataStueck production, ts_DataCostCenter costCenter, [CanBeNull] ts_DataPersContract excludeContract, [NotNull] IEnumerable<ts_DataPersContract> contracts, double budget)
        {
            var periodSeason = budgetPeriod.Period;
            var budgetModel = new BudgetModel
                               {
                                   BudgetPeriod = budgetPeriod, 
                                   Production = production, 
                                   CostCenter = costCenter,
                                   Budget = budget
                               };

            if (excludeContract != null)
            {
                // Skipping the filter for number 0 keeps other contracts that also carry 0 from
                // being dropped along with it. The contract is still priced into NewContract.
                if (excludeContract.VertragsNr != 0)
                {
                    contracts = contracts.Where(n => n.VertragsNr != excludeContract.VertragsNr);
                }

                budgetModel.NewContract = new BudgetContract
                                          {
                                              Description = excludeContract.PersonName.AddWithBrackets(excludeContract.Period.ToString()), 
                                              Value = CalculateContract(excludeContract, periodSeason)
                                          };
            }

            foreach (var contract in contracts)
            {
                var item = new BudgetContract
                           {
                               Description = contract.PersonName.AddWithBrackets(contract.Period.ToString()),
                               Value = CalculateContract(contract, periodSeason)
                           };

                // Fictiv and Requested statuses go to their own lists. Every other status lands in
                // Items, the only list that reduces AvailableBudget.
                if (contract.VertragsStatus.StatusTyp == ts_DataPersContractStatus.ContractStatusTyp.Fictiv)
                {
                    budgetModel.FictivItems.Add(item);
                }
                else if (contract.VertragsStatus.StatusTyp == ts_DataPersContractStatus.ContractStatusTyp.Requested)
                {
                    budgetModel.RequestedItems.Add(item);
                }
                else
                {
                    budgetModel.Items.Add(item);
                }
            }

            return budgetModel;
        }

        /// <summary>
        /// A non-empty formula wins over the module check. Without a formula, only Dispo contracts
        /// are priced; all others cost 0.
        /// </summary>
        public static double CalculateContract(ts_DataPersContract contract, Zeitraum periodSeason)
        {
            if (!string.IsNullOrEmpty(contract.ContractType.BudgetValueFormula))
            {
                return CalculateExpression(contract, periodSeason);
            }

            if (contract.ContractType.Module == ts_Module.Dispo)
            {
                return CalculatePersoContract(contract, periodSeason);
            }

            return 0;
        }

        /// <summary>
        /// Sums only roles flagged as period fees that overlap the season, each priced for its
        /// overlap alone. A non-zero VstHonorar takes precedence and is billed by its type.
        /// Otherwise a salary level and a ContractPerso are both needed, and the role is billed
        /// hourly or by salary. Roles meeting neither condition add nothing.
        /// </summary>
        private static double CalculatePersoContract(ts_DataPersContract contract, Zeitraum periodSeason)
        {
            double gage = 0;

            var persContracts = contract.ContractRolle
                .Where(n => n.IsPeriodFee && n.Period.OverlapsWith(periodSeason, PeriodComparisonType.ExcludeOutside));

            foreach (var p in persContracts)
            {
                // No overlap here skips the role even though the filter above admitted it.
                Zeitraum? periodOverlap = p.Period.GetOverlappingPeriod(periodSeason);
                if (periodOverlap.HasValue)
                {
                    if (p.VstHonorar != 0)
                    {
                        gage += GetFee(p.VstAbrechnung, p.VstHonorar, periodOverlap.Value);
                    }
                    else if (p.SalaryLevel != null && p.PersContract.ContractPerso != null)
                    {
                        if (p.VstAbrechnung == ts_DataPersContractRolle.eVAbrechnung.HourlyFee)
                        {
                            gage += GetSalaryByHour(p.SalaryLevel, p.PersContract.ContractPerso, periodOverlap.Value);
                        }
                        else
                        {
                            gage += GetSalary(p.SalaryLevel, p.PersContract.ContractPerso, periodOverlap.Value);
                        }
                    }
                }
            }

            return gage;
        }

        /// <summary>
        /// Wraps the formula in an Expression.Eval placeholder so the converter resolves it against
        /// this contract. Output that double.TryParse (current culture) cannot read yields 0.
        /// </summary>
        private static double CalculateExpression(ts_DataPersContract contract, Zeitraum periodSeason)
        {
            var evaluator = new ContractConverter(contract);
            evaluator.MoveNext();
            var evaluated = evaluator.EvaluateString(string.Format("[Expression.Eval:{0}]", contract.ContractType.BudgetValueFormula));

             double result;
            double.TryParse(evaluated, out result);
            return result;
        }

        /// <summary>
        /// Full months are charged the monthly fee and leftover days 1/30 of it each. One block of
        /// 30 or more leftover days is counted as an extra month. Example: 2 months and 35 days at
        /// 3000 become 3 months and 5 days, so 9000 + 5 × 100 = 9500.
        /// </summary>
        private static double CalculateFeeByMonthlyFee(Zeitraum period, double monthlyFee)
        {
            int days = period.DaysNotInFullMonth;
            int months = period.FullMonth;

            if (days >= 30)
            {
                days -= 30;
                months++;
            }

            return months * monthlyFee + days * (monthlyFee / 30);
        }

        /// <summary>
        /// The contract's working minutes for the period are converted to hours and multiplied by
        /// the rate.
        /// </summary>
        private static double CalculateFeeByHourlyFee(ts_DataPersContractPerso ct, Zeitraum period, double hourlyFee)
        {
            return ct.GetWorkingMinutesForPeriod(period).MinutesToHour() * hourlyFee;
        }

        /// <summary>
        /// Each salary-level entry is priced only over its own validity overlap. The overlap's
        /// minutes come from the first sumMinPlus row summed over the contract's work-plan entries,
        /// cast to whole minutes and converted to hours. If there is no row, the entry adds
        /// nothing.
        /// </summary>
        private static double GetSalaryByHour(ts_DataSalaryLevel cr, ts_DataPersContractPerso ct, Zeitraum period)
        {
            double total = 0;

            foreach (ts_DataSalaryLevelData sd in cr.SalaryLevelData)
            {
                Zeitraum? overlapPeriod = sd.ValidPeriod.GetOverlappingPeriod(period);
                if (overlapPeriod.HasValue)
                {
                    var sum = new SummenDAL(overlapPeriod.Value, new[] { ct.Vertrag }, ts_DataDienstplanEintragArt_C.GetArbeitsplan());

                    var data = sum.GetDataReader(SummenDAL.SumArt.sumMinPlus).FirstOrDefault();
                    if (data != null)
                    {
                        total += ((int)data.Summe).MinutesToHour() * sd.HourlyRate;
                    }
                }
            }

            return total;
        }

        /// <summary>
        /// Like GetSalaryByHour, but the minutes come from the contract's own working time. Each
        /// validity window uses its own rate: 10 hours at 20 plus 5 hours at 22 gives 310.
        /// </summary>
        private static double GetSalary(ts_DataSalaryLevel cr, ts_DataPersContractPerso ct, Zeitraum period)
        {
            double total = 0;

            foreach (ts_DataSalaryLevelData sd in cr.SalaryLevelData)
            {
                Zeitraum? overlapPeriod = sd.ValidPeriod.GetOverlappingPeriod(period);
                if (overlapPeriod.HasValue)
                {
                    total += CalculateFeeByHourlyFee(ct, overlapPeriod.Value, sd.HourlyRate);
                }
            }

            return total;
        }

        /// <summary>
        /// AWeek pays the fee once, however long the period is. AYear is turned into a monthly fee
        /// first: 24000 over 1 month and 15 days gives 2000 + 15 × 2000/30 = 3000. Any other
        /// billing type, HourlyFee included, yields 0.
        /// </summary>
        private static double GetFee(ts_DataPersContractRolle.eVAbrechnung abv, double fee, Zeitraum period)
        {
            switch (abv)
            {
                case ts_DataPersContractRolle.eVAbrechnung.WeeklyFee:
                    return period.GetTotalWeeks() * fee;
                case ts_DataPersContractRolle.eVAbrechnung.AWeek:
                    return fee;
                case ts_DataPersContractRolle.eVAbrechnung.MonthlyFee:
                    return CalculateFeeByMonthlyFee(period, fee);
                case ts_DataPersContractRolle.eVAbrechnung.AYear:
                    return CalculateFeeByMonthlyFee(period, fee / 12);
            }

            return 0;
        }
    }
}
