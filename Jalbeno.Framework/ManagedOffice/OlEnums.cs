/*
 * Holds the only members used, with the values stated for each enumeration.
 */
namespace Jalbeno.Framework.ManagedOffice
{
    // The values are Outlook's own.

    public enum OlDefaultFolders
    {
        olFolderContacts = 10
    }

    public enum OlItemType
    {
        olContactItem = 2
    }

    public enum OlGender
    {
        olFemale = 1,
        olMale = 2
    }

    public enum OlUserPropertyType
    {
        olNumber = 3
    }
}
