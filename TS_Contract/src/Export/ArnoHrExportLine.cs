/*
 * Wraps one contract and exposes its values as strings for one line of an HR export: budget flag,
 * calculated budget, production cost unit, cost center, template, salary scale, fees, index note
 * and work area id. Contract must be set before any computed property is read, because each one
 * dereferences it. The salary role valid at the contract start is fetched once through GetSalary
 * and shared by Scale, HourlyFee, MonthlyFee and Index. GetSalaryLevel caches the salary level on
 * top of that role, and the budget is computed once and kept in m_budget. Missing data gives an
 * empty string in most properties, "0" for InBudget, a formatted zero for Budget and the text NULL
 * for ProductionId.
 */
using System;
using System.Globalization;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Core.Export;
using Jalbeno.Contract.Budget;
using Jalbeno.Core.Logging;


namespace Jalbeno.Contract.Export
{
    public class ArnoHrExportLine
    {
        /// <summary>
        /// Salary level of the cached salary role, filled on the first GetSalaryLevel call that
        /// finds one and reused after that.
        /// </summary>
        private ts_DataSalaryLevel m_level = null;
        /// <summary>
        /// Salary role valid at the contract start, fetched lazily by GetSalary; a null lookup is
        /// not remembered, so it is tried again on the next call.
        /// </summary>
        private ts_DataPersContractRolle m_salary;

        public ts_DataPersContract Contract
        {
            get;
            set;
        }

        public DateTime Start
        {
            get;
            set;
        }

        public DateTime End
        {
            get;
            set;
        }

        /// <summary>
        /// "1" when at least one contract role is tied to a production, otherwise "0"; an empty
        /// role list also gives "0".
        /// </summary>
        public string InBudget
        {
            get
            {
                // gibt es eine Rolle mit Einsatz?

                if (Contract.ContractRolle.Any(cr => cr.ProductionId.HasValue == true))
                {
                    return "1";  
                }
                else
                {
                    return "0";
                }
            }
        }

        /// <summary>
        /// Cached budget value; it stays null until Budget is first read, so the cost calculation
        /// runs at most once per line.
        /// </summary>
        private double? m_budget;

        public string Budget
        {
            get
            {
                // Budget berechnen

                if (!m_budget.HasValue)
                {
                    // Saison bestimmen
                    var season = ts_evt.BasicCache.GetData_C<ts_DataBudgetPeriod_C>(ts_DataBudgetPeriod_C.DataType).FirstOrDefault(n => n.Period.ContainsDate(Contract.Period.Start, false));
                    // Without a budget period containing the contract start, the budget becomes 0
                    // instead of being calculated, and that zero is cached too.
                    if (season == null)
                    {
                        m_budget = 0;
                    }
                    else
                    {
                        // The matched budget period is passed as the range for the cost
                        // calculation.
                        m_budget = ContractCosts.CalculateContract(Contract, season.Period);
                    }
                }
   
                // Formatted with the current culture, so 1234.5 becomes "1,234.50" under English
                // settings and "1.234,50" under German ones.
                return m_budget.Value.ToString("N2");
                
            }
        }

        public string ProductionId
        {
            get
            {
                // gibt es eine Rolle mit Einsatz?

                var contractRolle = Contract.ContractRolle.FirstOrDefault(cr => cr.ProductionId.HasValue == true);

                // Only the first role with a ProductionId is considered; if its production or cost
                // unit is missing, later roles are not tried.
                if (contractRolle != null && contractRolle.Production != null && !string.IsNullOrEmpty(contractRolle.Production.CostUnit))
                {
                    return contractRolle.Production.CostUnit;
                }
                else
                {
                    // Returns the four-letter text NULL rather than a null reference, so it
                    // reaches the export as literal text.
                    return "NULL";
                }
            }
        }

        public string CostCenterNumber
        {
            get
            {
                if (Contract.CostCenter != null)
                {
                    return Contract.CostCenter.Number;
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        
        public string TemplateId
        {
            get
            {
                if (Contract.Template != null)
                {
                    return Contract.Template.Description;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string Scale
        {
            get
            {
                // The short name comes from the salary level of the role valid at the contract
                // start.
                var salaryLevel = GetSalaryLevel();
                if (salaryLevel != null)
                {
                    return salaryLevel.SalaryLevelShortName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns null when no salary role exists; a role whose SalaryLevel is null leaves m_level
        /// null, so the lookup is repeated on the next call.
        /// </summary>
        private ts_DataSalaryLevel GetSalaryLevel()
        {
            if (m_level == null)
            {
                var salary = GetSalary();
                if (salary == null)
                {
                    return null;
                }

                m_level = salary.SalaryLevel;
            }
            return m_level;
        }

        private ts_DataPersContractRolle GetSalary()
        {
            // Looks up the role by the contract period's start, not by this line's Start property.
            return m_salary ?? (m_salary = Contract.GetPeriodFeeSalary(Contract.Period.Start));
        }

        public string HourlyFee
        {
            get
            {
                var salary = GetSalary();
                if (salary != null)
                {
                    // Two decimals with group separators in the current culture.
                    return salary.VstHonorar.ToString("N2");
                }
                else
                {
                    return string.Empty;
                }                
            }
        }

        public string MonthlyFee
        {
            get
            {
                var salary = GetSalary();
                if (salary != null)
                {
                    return salary.VstHonorar.ToString("N2");
                }
                else
                {
                    return string.Empty;
                }     
            }
        }

        public string Index
        {
            get
            {
                var salaryLevel = GetSalaryLevel();
                if (salaryLevel == null)
                {
                    return string.Empty;
                }

                // Takes the first salary level data row whose validity period contains this line's
                // Start, not the contract start; that row's Note becomes the index.
                var salaryData = salaryLevel.SalaryLevelData.FirstOrDefault(sld => sld.ValidPeriod.ContainsDate(Start, false));
                if (salaryData != null)
                {
                    return salaryData.Note;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string Function
        {
            get
            {
                if (Contract.ContractPerso == null || Contract.ContractPerso.Arbeitsbereich == null)
                {
                    return string.Empty;
                }
                // The invariant culture keeps the id's text independent of the user's locale
                // settings.
                return Contract.ContractPerso.Arbeitsbereich.ArbeitsbereichId.ToString(CultureInfo.InvariantCulture);
            }
        }

        public ArnoHrExportLine()
        {
        }
    }
}
