// Stand-in for the Outlook enumeration OlDefaultFolders the managed Outlook access names.
namespace Jalbeno.Framework.ManagedOffice
{
    public enum OlDefaultFolders
    {
        olFolderContacts
    }
}
