namespace Jalbeno.DataClasses.Budget
{
    /// <summary>What a row of the order history records.</summary>
    public enum OrderHistoryChangeType
    {
        Created = 0,
        Changed = 1,
        Deleted = 2
    }
}
