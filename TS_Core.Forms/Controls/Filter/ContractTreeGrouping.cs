namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>How contracts are listed for choosing: in a list, in a tree by department, flat in the tree, in a tree by contract type.</summary>
    public enum ContractTreeGrouping
    {
        List,
        Tree,
        TreeList,
        TreeContractType
    }
}
