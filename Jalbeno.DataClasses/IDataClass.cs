namespace Jalbeno.DataClasses
{
    /// <summary>An editable row as the data grids and models handle it: saved, deleted or reset as a whole.</summary>
    public interface IDataClass
    {
        /// <summary>Writes the row; false with the reason when it cannot be written.</summary>
        bool Save(out string message);

        bool IsNew { get; }

        bool IsDirty { get; }

        bool Delete();

        void RejectChanges();
    }
}
