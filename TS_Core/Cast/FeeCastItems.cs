using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Dispo.Cast
{
    /// <summary>A fee paid for casts: the fee of a person's cast in a performance or rehearsal, with what it costs beside.</summary>
    public class FeeCastItems : IFeeItem
    {
        public ts_DataPersContractRolle ContractRole { get; set; }

        public MaturityCostType CostType { get; set; }

        /// <summary>The day of the activity.</summary>
        public DateTime Date { get; set; }

        public double Fee { get; set; }

        public double SalesTaxValue { get; set; }

        public ItemTypes ItemType { get; set; }

        /// <summary>The cast entries paid (of one activity).</summary>
        public IList<ts_DataBesetzungData> Casts { get; set; }

        /// <summary>The role of the casts.</summary>
        public ts_DataBesetzungStd Role { get; set; }

        /// <summary>The social charges on the fee (the contract type's rate).</summary>
        public double SocialCosts { get; set; }

        /// <summary>The travel and overnight charges of the performance (the contract detail's amounts per performance).</summary>
        public double Charges { get; set; }

        /// <summary>The agency's share of the fee.</summary>
        public double AgencyCosts { get; set; }
    }
}
