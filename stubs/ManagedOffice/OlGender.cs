// Stand-in for the Outlook enumeration OlGender the managed Outlook access names.
namespace Jalbeno.Framework.ManagedOffice
{
    public enum OlGender
    {
        olUnspecified,
        olFemale,
        olMale
    }
}
