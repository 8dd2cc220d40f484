using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The views of the contacts that other parts open.</summary>
    public interface IContactViewService
    {
        /// <summary>Lets the user choose (or add) a contact; null when the user cancels.</summary>
        AddContactResult AddContact(AddContactParameter parameter);

        void OpenContactDetailsView(ts_DataPersonal contact);
    }
}
