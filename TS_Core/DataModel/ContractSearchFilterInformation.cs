namespace Jalbeno.Core.DataModel
{
    /// <summary>What the contract search opens with: whether it shows the contracts the user is to edit.</summary>
    public class ContractSearchFilterInformation
    {
        public bool ShowContractsToEdit { get; set; }
    }
}
