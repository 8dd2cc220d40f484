using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Forms.Services
{
    /// <summary>
    /// The IContactViewService registered by the program start: the person picker, a contact chosen from a list
    /// of the contacts of the address type, the details opened through the contacts' command. Part 023's
    /// ContactViewService (Jalbeno.Kontakt.Services) holds the service's other dialogs and replaces this one
    /// when that part is in the build; only part 023 calls the vCard dialogs.
    /// </summary>
    public class ContactViewService : IContactViewService
    {
        private readonly ICommandService m_commandService;

        public ContactViewService(ICommandService commandService)
        {
            m_commandService = commandService;
        }

        public ts_DataPersonal ShowContactSelector(IEnumerable<ts_DataPersonal> contacts)
        {
            IList<ts_DataPersonal> chosen = SelectionDialog.Select("Persons", contacts, p => p.ToString("R"), false);
            return chosen == null ? null : chosen.First();
        }

        public AddContactResult AddContact(AddContactParameter parameter = null)
        {
            var contacts = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Adressart = parameter == null ? null : parameter.AddressType });
            IList<ts_DataPersonal> chosen = SelectionDialog.Select((parameter == null ? null : parameter.OpenText) ?? "Persons", contacts, p => p.ToString("R"), false);
            return chosen == null ? null : new AddContactResult(chosen.First());
        }

        public void OpenContactDetailsView(ts_DataPersonal contact)
        {
            m_commandService.ExecuteCommand("jalbeno.contact.showpersondetailsview", new Dictionary<string, object> { { "person", contact } });
        }

        public void ExportContactAsVCard(ts_DataPersonal contact, bool withDetails = false)
        {
            throw new System.NotSupportedException("Part 023 (contacts) is not in the build.");
        }

        public ts_DataPersonal ImportContactFromVCard()
        {
            throw new System.NotSupportedException("Part 023 (contacts) is not in the build.");
        }
    }
}
