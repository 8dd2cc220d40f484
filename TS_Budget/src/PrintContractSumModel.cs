/*
 * Holds figures for one contract as public fields: fees, sales tax, rehearsal fee, charges, agency
 * percent and performance count, plus a foreigner-tax flag.
 */
namespace Jalbeno.Budget
{
    public class PrintContractSumModel
    {
        public double FeeProContractPerformance;
        public double SalesTaxProContract;
        public double ProContractRehearsalFee;
        public bool ForeignerTax;
        public double PerCastCharges;
        public double AgencyPercent;
        public double FixCharges;
        public int CountPerformancePerContract;
    }
}
