using System;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Dispo.Cast
{
    /// <summary>A fee not paid per cast: a production's fixed fee or one of its maturity dates, or a month of a monthly fee.</summary>
    public class FeeProductionItems : IFeeItem
    {
        public ts_DataPersContractRolle ContractRole { get; set; }

        public MaturityCostType CostType { get; set; }

        public DateTime Date { get; set; }

        public double Fee { get; set; }

        public double SalesTaxValue { get; set; }
    }
}
