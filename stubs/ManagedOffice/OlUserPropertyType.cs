// Stand-in for the Outlook enumeration OlUserPropertyType the managed Outlook access names.
namespace Jalbeno.Framework.ManagedOffice
{
    public enum OlUserPropertyType
    {
        olNumber
    }
}
