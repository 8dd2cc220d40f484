namespace Jalbeno.Core.Interfaces
{
    /// <summary>The dialogs of the contacts part: adding (or choosing) a contact.</summary>
    public interface IContactViewService
    {
        /// <summary>Lets the user add or choose a contact; null when the dialog was cancelled.</summary>
        AddContactResult AddContact(AddContactParameter parameter);
    }
}
