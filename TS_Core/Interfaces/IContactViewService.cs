using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The dialogs and views of the contacts that other parts open.</summary>
    public interface IContactViewService
    {
        /// <summary>The person the user picks, null when the dialog is cancelled.</summary>
        ts_DataPersonal ShowContactSelector(IEnumerable<ts_DataPersonal> contacts);

        /// <summary>Lets the user choose (or add) a contact; null when the user cancels.</summary>
        AddContactResult AddContact(AddContactParameter parameter = null);

        void OpenContactDetailsView(ts_DataPersonal contact);

        /// <summary>Saves the contact as a vCard file the user chooses.</summary>
        void ExportContactAsVCard(ts_DataPersonal contact, bool withDetails = false);

        /// <summary>The contact chosen or created for a vCard file the user opens, with its data applied; null when cancelled.</summary>
        ts_DataPersonal ImportContactFromVCard();
    }
}
