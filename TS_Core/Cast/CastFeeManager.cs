using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Dispo.Cast
{
    /// <summary>
    /// Reckons what the fees (role fees of contracts) of a module's contracts cost in a period: per
    /// cast in a performance (and rehearsal), per production and per month, narrowed by the filters.
    /// </summary>
    public class CastFeeManager
    {
        private readonly Zeitraum m_period;
        private readonly ts_Module m_module;
        private List<ts_DataPersContractRolle> m_fees;

        public CastFeeManager(Zeitraum period, ts_Module module)
        {
            m_period = period;
            m_module = module;
        }

        /// <summary>Only contracts of these types (null: all).</summary>
        public IEnumerable<ts_DataPersContractType> ContractTypesFilter { get; set; }

        /// <summary>Only contracts whose type is of these kinds (null or All: all).</summary>
        public IEnumerable<ts_DataPersContractType.ts_VArt> ContractTypeTypesFilter { get; set; }

        /// <summary>Only contracts in these states (null: all).</summary>
        public IEnumerable<ts_DataPersContractStatus> ContractStatusFilter { get; set; }

        /// <summary>Only fees for roles of these productions (null: all fees).</summary>
        public IEnumerable<ts_DataStueck> ProductionsFilter { get; set; }

        /// <summary>Only fees for roles of these role categories (null: all).</summary>
        public HashSet<ts_DataRolleLeitung> ActorTeamFilter { get; set; }

        /// <summary>Only casts whose contract date is in one of these states (null: all casts).</summary>
        public HashSet<ts_DataPersContractDateStatus> CastContractDateStatusFilter { get; set; }

        /// <summary>Only casts in one of these states (null: all).</summary>
        public HashSet<ts_DataCastStatus> CastStatusFilter { get; set; }

        /// <summary>Only contracts charged to these cost centres (null: all).</summary>
        public HashSet<ts_DataCostCenter> CostCenter { get; set; }

        /// <summary>With a cost centre filter: contracts without a cost centre too.</summary>
        public bool PositionsWithoutCostCenters { get; set; }

        /// <summary>Cast fees carry the travel and overnight charges per performance; fixed fees give their flat charges as items.</summary>
        public bool AddChargesItems { get; set; }

        /// <summary>Rehearsal casts beyond the unpaid rehearsals give the rehearsal fee.</summary>
        public bool AddCalculationIRehearsalItems { get; set; }

        /// <summary>A fee per performance that has maturity dates is paid by those dates, not per cast.</summary>
        public bool UseDateMaturity { get; set; }

        /// <summary>Reads the contract details (agency, charges) with the fees.</summary>
        public bool PreLoadContractDetails { get; set; }

        /// <summary>The fees per cast in the period's performances (and rehearsals), ordered by date.</summary>
        public IList<FeeCastItems> GetCastFees()
        {
            List<FeeCastItems> items = new List<FeeCastItems>();
            foreach (ts_DataPersContractRolle fee in Fees().Where(f => f.IsRoleFee && IsPerPerformance(f.VstAbrechnung)))
            {
                if (UseDateMaturity && MaturityDates(fee).Any())
                    continue;
                Zeitraum period = Overlap(m_period, fee.Period);
                foreach (ts_DataBesetzungData cast in Casts(fee, period, ts_DataAuffTyp_C.ts_BaseCategorys.Vorstellung))
                {
                    items.Add(CastItem(fee, cast, MaturityCostType.Casual, cast.IsCover ? fee.CoverFee : fee.VstHonorar));
                    if (fee.BonusFee != 0)
                        items.Add(new FeeCastItems { ContractRole = fee, CostType = MaturityCostType.Performance, ItemType = ItemTypes.BonusFee, Date = cast.Auff.Datum,
                            Fee = fee.BonusFee, Casts = new List<ts_DataBesetzungData> { cast }, Role = cast.BesetzungStd });
                }
                if (AddCalculationIRehearsalItems && fee.ProbenHonorar != 0)
                {
                    // The first ProbenAnzahlUnbezahlt rehearsals are unpaid.
                    foreach (ts_DataBesetzungData cast in Casts(fee, period, ts_DataAuffTyp_C.ts_BaseCategorys.Probe | ts_DataAuffTyp_C.ts_BaseCategorys.Proben)
                        .OrderBy(c => c.Auff.Datum).Skip(fee.ProbenAnzahlUnbezahlt))
                    {
                        items.Add(CastItem(fee, cast, MaturityCostType.Rehearsal, fee.ProbenHonorar));
                    }
                }
            }
            return items.OrderBy(i => i.Date).ToList();
        }

        /// <summary>
        /// The fixed fees for productions in the period: a fee's maturity dates in the period with
        /// their amounts and kinds, or, without maturity dates, the whole fee on its start (with its
        /// flat charges). With UseDateMaturity, the maturity dates of fees per performance too.
        /// </summary>
        public IList<FeeProductionItems> GetProductionFees()
        {
            List<FeeProductionItems> items = new List<FeeProductionItems>();
            foreach (ts_DataPersContractRolle fee in Fees().Where(f => f.IsRoleFee))
            {
                bool hasMaturities = MaturityDates(fee).Any();
                if (IsPerPerformance(fee.VstAbrechnung) ? !(UseDateMaturity && hasMaturities) : !IsProductionFee(fee.VstAbrechnung))
                    continue;
                if (hasMaturities)
                {
                    foreach (ts_DataPersContractDate date in MaturityDates(fee).Where(d => m_period.ContainsDate(d.Start.Value)))
                    {
                        MaturityCostType kind = date.MaturityCostType ?? MaturityCostType.Original;
                        items.Add(ProductionItem(fee, kind == MaturityCostType.Original ? MaturityCostType.ProductionSpecific : kind, date.Start.Value, date.MaturityAmount));
                    }
                    continue;
                }
                DateTime start = fee.Von ?? m_period.Start;
                if (!m_period.ContainsDate(start))
                    continue;
                items.Add(ProductionItem(fee, MaturityCostType.ProductionSpecific, start, fee.VstHonorar));
                if (AddChargesItems && fee.TravelExpensesFlat + fee.OvernightExpensesFlat != 0)
                    items.Add(ProductionItem(fee, MaturityCostType.ProductionSpecific, start, fee.TravelExpensesFlat + fee.OvernightExpensesFlat));
            }
            return items.OrderBy(i => i.Date).ToList();
        }

        /// <summary>The monthly fees (Gage, MonthlyFee): one item per month of the fee in the period, on its first day in it.</summary>
        public IList<FeeProductionItems> GetMonthlyFees()
        {
            List<FeeProductionItems> items = new List<FeeProductionItems>();
            foreach (ts_DataPersContractRolle fee in Fees().Where(f => f.VstAbrechnung == ts_DataPersContractRolle.eVAbrechnung.Gage || f.VstAbrechnung == ts_DataPersContractRolle.eVAbrechnung.MonthlyFee))
            {
                Zeitraum period = Overlap(m_period, fee.Period);
                for (DateTime day = period.Start.Date; day <= period.End; day = new DateTime(day.Year, day.Month, 1).AddMonths(1))
                {
                    items.Add(ProductionItem(fee, MaturityCostType.Monthly, day, fee.VstHonorar));
                }
            }
            return items.OrderBy(i => i.Date).ToList();
        }

        /// <summary>The fees of the module's contracts in the period that pass the filters (read once).</summary>
        private List<ts_DataPersContractRolle> Fees()
        {
            if (m_fees != null)
                return m_fees;
            HashSet<int> productions = ProductionsFilter == null ? null : new HashSet<int>(ProductionsFilter.Select(p => p.SNr));
            m_fees = new ts_DataPersContractRolle_C(ts_evt.aktConnection, new PersContractRolleFilter { Period = m_period }).Where(fee =>
            {
                ts_DataPersContract contract = fee.PersContract;
                if (contract == null || contract.ContractType == null || contract.ContractType.Module != m_module)
                    return false;
                if (ContractTypesFilter != null && !ContractTypesFilter.Contains(contract.ContractType))
                    return false;
                if (ContractTypeTypesFilter != null && !ContractTypeTypesFilter.Contains(ts_DataPersContractType.ts_VArt.All) && !ContractTypeTypesFilter.Contains(contract.ContractType.VArt))
                    return false;
                if (ContractStatusFilter != null && !ContractStatusFilter.Contains(contract.VertragsStatus))
                    return false;
                if (CostCenter != null && !(contract.EffectiveCostCenter == null ? PositionsWithoutCostCenters : CostCenter.Contains(contract.EffectiveCostCenter)))
                    return false;
                ts_DataBesetzungStd role = fee.Role;
                if (productions != null && (role == null || !productions.Contains(role.Snr)))
                    return false;
                if (ActorTeamFilter != null && (role == null || !ActorTeamFilter.Contains(role.RolleLtgD)))
                    return false;
                if (PreLoadContractDetails)
                    contract.ContractDetail?.ToString();
                return true;
            }).ToList();
            return m_fees;
        }

        /// <summary>The casts of the fee's person in its role in the period's activities of the categories that pass the cast filters.</summary>
        private IEnumerable<ts_DataBesetzungData> Casts(ts_DataPersContractRolle fee, Zeitraum period, ts_DataAuffTyp_C.ts_BaseCategorys categories)
        {
            if (period.Start > period.End)
                return Enumerable.Empty<ts_DataBesetzungData>();
            IEnumerable<ts_DataBesetzungData> casts = new ts_DataBesetzungData_C(ts_evt.aktConnection, new CastFilter
            {
                Period = period,
                Role = fee.Role,
                Person = fee.PersContract.Person,
                BaseCategorys = categories,
                CastStatus = CastStatusFilter
            });
            if (CastContractDateStatusFilter != null)
            {
                Dictionary<int, ts_DataPersContractDate> dates = fee.ContractDates.Where(d => d.CastId != null && !d.IsCanceled).GroupBy(d => d.CastId.Value).ToDictionary(g => g.Key, g => g.First());
                casts = casts.Where(c =>
                {
                    ts_DataPersContractDate date;
                    return dates.TryGetValue(c.Value, out date) && date.Status != null && CastContractDateStatusFilter.Contains(date.Status);
                });
            }
            return casts;
        }

        private FeeCastItems CastItem(ts_DataPersContractRolle fee, ts_DataBesetzungData cast, MaturityCostType kind, double amount)
        {
            ts_DataPersContractDetail detail = fee.PersContract.ContractDetail;
            DateTime date = cast.Auff.Datum;
            return new FeeCastItems
            {
                ContractRole = fee,
                CostType = kind,
                ItemType = ItemTypes.Cast,
                Date = date,
                Fee = amount,
                SalesTaxValue = SalesTax(fee, date, amount),
                Casts = new List<ts_DataBesetzungData> { cast },
                Role = cast.BesetzungStd,
                SocialCosts = detail != null && detail.AuslaenderSteuer ? 0 : amount * fee.PersContract.ContractType.Abgaben / 100,
                Charges = AddChargesItems && detail != null && kind == MaturityCostType.Casual ? detail.ReiseKostenProVst + detail.UnterkunftProVst : 0,
                AgencyCosts = detail == null ? 0 : amount * detail.AgentProz / 100
            };
        }

        private static FeeProductionItems ProductionItem(ts_DataPersContractRolle fee, MaturityCostType kind, DateTime date, double amount)
        {
            return new FeeProductionItems { ContractRole = fee, CostType = kind, Date = date, Fee = amount, SalesTaxValue = SalesTax(fee, date, amount) };
        }

        /// <summary>The sales tax on the amount at the rate of the contract's tax kind on the day; 0 for a contract without one.</summary>
        private static double SalesTax(ts_DataPersContractRolle fee, DateTime date, double amount)
        {
            int? kind = fee.PersContract.SalesTaxType;
            return kind == null ? 0 : amount * Dependency.Resolve<ITaxService>().GetTaxValue((ts_DataTaxes.TaxType)kind.Value, date) / 100;
        }

        private static IEnumerable<ts_DataPersContractDate> MaturityDates(ts_DataPersContractRolle fee)
        {
            return fee.ContractDates.Where(d => d.IsMaturityDate && !d.IsCanceled && d.Start != null);
        }

        private static bool IsPerPerformance(ts_DataPersContractRolle.eVAbrechnung kind)
        {
            return kind == ts_DataPersContractRolle.eVAbrechnung.NurProduktionen || kind == ts_DataPersContractRolle.eVAbrechnung.ProduktionenOderProben
                || kind == ts_DataPersContractRolle.eVAbrechnung.NurGastspiel || kind == ts_DataPersContractRolle.eVAbrechnung.Pauschal
                || kind == ts_DataPersContractRolle.eVAbrechnung.pPerformance;
        }

        private static bool IsProductionFee(ts_DataPersContractRolle.eVAbrechnung kind)
        {
            return kind == ts_DataPersContractRolle.eVAbrechnung.Pauschalgage || kind == ts_DataPersContractRolle.eVAbrechnung.Projekt
                || kind == ts_DataPersContractRolle.eVAbrechnung.Regie;
        }

        private static Zeitraum Overlap(Zeitraum a, Zeitraum b)
        {
            return new Zeitraum(a.Start > b.Start ? a.Start : b.Start, a.End < b.End ? a.End : b.End);
        }
    }
}
