// Stand-in for the Outlook enumeration OlItemType the managed Outlook access names.
namespace Jalbeno.Framework.ManagedOffice
{
    public enum OlItemType
    {
        olContactItem
    }
}
