namespace Jalbeno.DataClasses
{
    /// <summary>A row the user edits: saved, deleted, and told apart when new or changed.</summary>
    public interface IDataClass
    {
        /// <summary>Saves the row; false with the database's message when it refuses.</summary>
        bool Save(out string message);

        bool IsNew { get; }

        bool IsDirty { get; }

        /// <summary>Deletes the row; false when it was not (or no longer) stored.</summary>
        bool Delete();
    }
}
