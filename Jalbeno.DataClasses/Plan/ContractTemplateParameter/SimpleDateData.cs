namespace Jalbeno.DataClasses.Plan.ContractTemplateParameter
{
    /// <summary>A date without activity a contract template adds to a role (a maturity or a note).</summary>
    public class SimpleDateData
    {
        public bool IsMaturity { get; set; }

        public Personal.MaturityCostType? MaturityCostTypeValue { get; set; }

        public string MaturityDescription { get; set; }

        public bool IsCostingDate { get; set; }

        public string LookupId { get; set; }

        public string Note { get; set; }
    }
}
