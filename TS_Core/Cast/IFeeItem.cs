using System;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Dispo.Cast
{
    /// <summary>An amount a fee (a contract's role fee) costs on a day.</summary>
    public interface IFeeItem
    {
        ts_DataPersContractRolle ContractRole { get; }

        MaturityCostType CostType { get; }

        DateTime Date { get; }

        double Fee { get; }

        /// <summary>The sales tax on the fee when the contract names a tax kind; else 0.</summary>
        double SalesTaxValue { get; }
    }
}
