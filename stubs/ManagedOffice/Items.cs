// Stand-in for Outlook's Items (the items of a folder) of the managed Outlook access.
namespace Jalbeno.Framework.ManagedOffice
{
    public interface Items
    {
        /// <summary>The first item the filter finds (the COM object).</summary>
        object Find(string filter);

        /// <summary>A new item of the kind (the COM object).</summary>
        object Add(OlItemType itemType);
    }
}
