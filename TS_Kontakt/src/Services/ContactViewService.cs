/*
 * Drives contact-related dialogs and views. Export writes a contact's vCard into a file picked in
 * the file service's save dialog. Import parses a chosen vCard file, prefills the new-contact
 * dialog from AddContact with its title and names, and applies the remaining vCard data to the
 * confirmed person. The two view methods pass the contact under the key "person" to a named
 * command. Methods that return a contact give null when a dialog is not confirmed or nothing is
 * produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Kontakt.Forms;
using Jalbeno.Kontakt.Properties;
using Jalbeno.Kontakt.VCard;

namespace Jalbeno.Kontakt.Services
{
    public class ContactViewService : IContactViewService
    {
        public ContactViewService(ICommandService commandService, IContactService contactService, IFileService fileService)
        {
            m_commandService = commandService;
            m_contactService = contactService;
            m_fileService = fileService;
        }

        public void ExportContactAsVCard(ts_DataPersonal contact, bool withDetails = false)
        {
            Requires.NotNull(contact, nameof(contact));

            // The suggested file name is the contact formatted with "c" plus the .vcf extension.
            var suggestedName = $"{contact.ToString("c")}.vcf";
            var filter = "vCard (*.vcf)|*.vcf";

            // SaveAs calls this with the chosen path. FileMode.Create replaces an existing file,
            // and the stream is closed once the contact service has written to it.
            void SaveVCard(string name)
            {
                using (var fs = new System.IO.FileStream(name, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    m_contactService.WriteVCardToStream(contact, fs, withDetails);
                }
            }

            m_fileService.SaveAs(suggestedName, SaveVCard, FileErrorAction.Cancel, filter, true);
        }

        public ts_DataPersonal ImportContactFromVCard()
        {
            VCardParser parser = null;

            // Assigns the captured parser. The file stream is closed as soon as the constructor
            // returns, so the parse calls further down use only what the parser keeps from that
            // constructor.
            void LoadVCard(string name)
            {
                using (System.IO.Stream stream = new System.IO.FileStream(name, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    parser = new VCardParser(stream);
                }
            }

            var fileOperationResult = m_fileService.Open(LoadVCard, FileErrorAction.Cancel, "vCard (*.vcf)|*.vcf");
            if(fileOperationResult != FileOperationResult.OK)
            {
                return null;
            }
            
            // Covers an OK result where LoadVCard never assigned the parser.
            if (parser == null)
            {
                return null;
            }

            var anrede = parser.ParseTitle();
            var nachname = parser.GetFamilyName();
            var vorname = parser.GetGivenName();

            // Title and names are only presets; the user can change them or choose another person
            // in the dialog.
            var parameter = new AddContactParameter
            {
                Salutation = anrede,
                FirstName = vorname,
                LastName = nachname
            };

            var addContactResult = AddContact(parameter);

            if(addContactResult == null)
            {
                return null;
            }

            // Vcard data goes onto whichever person the dialog returned. A non-null result is
            // shown in a task dialog, and anything but OK there makes the import return null.
            var checkObjects = parser.ApplyVCardData(addContactResult.Person);
            if(checkObjects != null)
            {
                var ctrlCheckObj = new ctrlCheckObjects(new[] { checkObjects })
                {
                    Caption = Resources.ctrl_PersStamm_ImportMesssages_Caption,
                    Text = string.Empty,
                    Description = string.Empty
                };
                var tdLayout = new frmTaskDialogLayout(ctrlCheckObj);
                if(tdLayout.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return null;
                }
            }

            return addContactResult.Person;
        }

        /// <summary>
        /// The form is built in one of three ways. CompanyOrPerson wins over AddressType. An
        /// AddressType limits the cached contact categories to those whose Adressart matches. With
        /// no parameter, or neither value set, the form is built with its parameterless
        /// constructor.
        /// </summary>
        public AddContactResult AddContact(AddContactParameter parameter = null)
        {
            frmPersNeuSuche frm = null;
            if(parameter != null)
            {
                if (parameter.CompanyOrPerson != null)
                {
                    frm = new frmPersNeuSuche(parameter.CompanyOrPerson.Value);
                }
                else if (parameter.AddressType != null)
                {
                    var categories = ts_evt.BasicCache.GetData_C<ts_DataContactCategory_C>(ts_BasicData.Kontakte);
                    var categoryFilter = categories.Where(a => a.Adressart == parameter.AddressType.Value).ToList();
                    // An address type with no matching category is an error here, not a fallback
                    // to the unfiltered form.
                    if (!categoryFilter.Any())
                    {
                        throw new ApplicationException($"no {parameter.AddressType.Value.ConvertToString()}");
                    }
                    
                    frm = new frmPersNeuSuche(categoryFilter);
                }
            }

            if (frm == null)
            {
                frm = new frmPersNeuSuche();
            }

            // The form is disposed on every path, but Person and IsNewContact are read before it
            // is.
            using (frm)
            {
                // Presets are copied only when a parameter exists, whichever constructor was used.
                if (parameter != null)
                {
                    frm.ContactCategory = parameter.DefaultContactCategory;
                    frm.Nachname = parameter.LastName;
                    frm.Vorname = parameter.FirstName;
                    frm.Title = parameter.Salutation;
                    frm.ModulGroup = parameter.ModuleGroup;
                    frm.SetOpenText(parameter.OpenText);
                }

                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return new AddContactResult(frm.Person, frm.IsNewContact);
                }
            }
            return null;
        }
        

        public void OpenContactDetailsView(ts_DataPersonal contact)
        {
            Requires.NotNull(contact, nameof(contact));
            // The view is opened by command name, with the contact passed under the key "person".
            const string commandName = "jalbeno.contact.showpersondetailsview";
            var args = new Dictionary<string, object>
            {
                { "person", contact }
            };
            m_commandService.ExecuteCommand(commandName, args);
        }

        public void OpenContactCalendarView(ts_DataPersonal contact)
        {
            Requires.NotNull(contact, nameof(contact));
            const string commandName = "jalbeno.contact.showpersonsview_calendarpage";
            var args = new Dictionary<string, object>
            {
                { "person", contact }
            };
            m_commandService.ExecuteCommand(commandName, args);
        }

        /// <summary>
        /// Returns the picked contact, or null if the dialog is closed with anything but OK.
        /// </summary>
        public ts_DataPersonal ShowContactSelector(System.Collections.Generic.IEnumerable<ts_DataPersonal> contacts)
        {
            var dialog = new PersonPickerDialog(contacts);
            if(dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return null;
            }

            return dialog.SelectedData;
        }

        private readonly ICommandService m_commandService;
        private readonly IContactService m_contactService;
        private readonly IFileService m_fileService;
    }
}
