// Stand-in for Outlook's UserProperty of the managed Outlook access.
namespace Jalbeno.Framework.ManagedOffice
{
    public interface UserProperty
    {
        object Value { get; set; }
    }
}
