namespace Jalbeno.Framework.ManagedOffice
{
    /// <summary>The user-defined fields of an Outlook item.</summary>
    public interface UserProperties
    {
        UserProperty Add(string name, OlUserPropertyType type);
    }
}
