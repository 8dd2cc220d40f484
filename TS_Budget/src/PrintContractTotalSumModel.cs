/*
 * Holds summed totals as public double fields, each starting at zero: fees, charges, agency, sales
 * tax and social costs.
 */
namespace Jalbeno.Budget
{
    public class PrintContractTotalSumModel
    {
        public double SalesTaxsum;
        public double FeeSumRehearsal;
        public double ChargesSum;
        public double AgencySum;
        public double SalesTaxValue;
        public double FeeSumPerformance;
        public double SocialCostsSum;
    }
}
