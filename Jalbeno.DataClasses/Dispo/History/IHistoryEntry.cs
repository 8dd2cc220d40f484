namespace Jalbeno.DataClasses.Dispo.History
{
    /// <summary>An entry of the change history.</summary>
    public interface IHistoryEntry
    {
        int HistoryID { get; }

        /// <summary>The page of the activity the change concerns.</summary>
        ts_dataLogConfirmation.eTab Tab { get; }

        string Description { get; }
    }
}
