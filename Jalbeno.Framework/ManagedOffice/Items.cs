namespace Jalbeno.Framework.ManagedOffice
{
    /// <summary>The items of an Outlook folder.</summary>
    public interface Items
    {
        /// <summary>The first item the filter finds (the COM object).</summary>
        object Find(string filter);

        /// <summary>A new item of the kind (the COM object).</summary>
        object Add(OlItemType itemType);
    }
}
