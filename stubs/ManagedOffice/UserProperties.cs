// Stand-in for Outlook's UserProperties (the user-defined fields of an item) of the managed Outlook access.
namespace Jalbeno.Framework.ManagedOffice
{
    public interface UserProperties
    {
        UserProperty Add(string name, OlUserPropertyType type);
    }
}
