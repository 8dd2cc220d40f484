namespace Jalbeno.Framework.ManagedOffice
{
    /// <summary>A user-defined field of an Outlook item.</summary>
    public interface UserProperty
    {
        object Value { set; }
    }
}
