namespace Jalbeno.Core.Interfaces
{
    /// <summary>What the dialog that adds a contact is opened with.</summary>
    public class AddContactParameter
    {
    }
}
