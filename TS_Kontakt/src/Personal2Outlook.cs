/*
 * Exports personnel records into Outlook contacts. Execute starts Outlook, shows the default
 * contacts folder and, while m_path is not null, asks the user for a target folder until a
 * contacts folder is picked or the picker is cancelled. For each record, FindOrAdd returns the
 * contact whose TSPersID matches or a new contact item. SetFildsPerson then writes the person's
 * data into it and saves it. Null or empty input does nothing.
 */
using System;
using System.ComponentModel;
using System.IO;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Forms;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.ManagedOffice;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Kontakt
{
    public class Personal2Outlook
    {
        /// <summary>
        /// The array given to the constructor; Execute reads it and changes nothing in it.
        /// </summary>
        private ts_DataPersonal[] m_personal;
        private string m_path = string.Empty;

        public Personal2Outlook(ts_DataPersonal[] personal)
        {
            m_personal = personal;
        }

        public void Execute()
        {
            // With no records Outlook is not even started.
            if (m_personal != null && m_personal.Length > 0)
            {
                using (var application = OutlookApplication.Create())
                {
                    MAPIFolder folder = null;
                    using (var ns = application.Session)
                    {
                        using (MAPIFolder defFolder = ns.GetDefaultFolder(OlDefaultFolders.olFolderContacts))
                        {
                            // Shows the contacts folder in an Outlook window before the picker
                            // opens.
                            defFolder.Display();
                            if (m_path != null)
                            {
                                // PickFolder returns null on cancel, which ends the loop with
                                // folder null so nothing is exported. A folder whose default item
                                // type is not contacts triggers a message and a new pick.
                                while ((folder = ns.PickFolder()) != null)
                                {
                                    //nur Contacts
                                    if (folder.DefaultItemType == OlItemType.olContactItem)
                                    {
                                        break;
                                    }
                                    IMessageService messageService = Dependency.Resolve<IMessageService>();
                                    messageService.ShowInformation(Properties.Resources.Personal2Outlook_SelectTargetFolder_Message);
                                }
                            }
                            else
                            {
                                // Without a path the default contacts folder is the target, with
                                // no prompt.
                                folder = defFolder;
                            }
                            if (folder != null)
                            {
                                for (int i = 0; i < m_personal.Length; i++)
                                {
                                    // The raw item from FindOrAdd is wrapped as a ContactItem so
                                    // the fields can be set, and the wrapper is disposed after
                                    // each record.
                                    var item = this.FindOrAdd(folder, m_personal[i]);
                                    using (var newItem = (ContactItem)COMWrapper.Wrap(item, typeof(ContactItem)))
                                    {
                                        SetFildsPerson(m_personal[i], newItem);
                                    }
                                }
                            }
                            // Forces collection and finalization of unreferenced wrappers before
                            // the folder, session and application are disposed.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Marks the filter string in this method as not for localization.
        /// </summary>
        [Localizable(false)]
        private object FindOrAdd(MAPIFolder folder, ts_DataPersonal person)
        {
            object result = null;
            try
            {
                // Looks up an existing contact by the custom property, e.g. PersNr 123 gives the
                // filter [TSPersID]='123'; Find returns null when nothing matches.
                result = folder.Items.Find(string.Format(@"[TSPersID]='{0}'", person.PersNr));
            }
            catch (Exception)
            {
                //kann es nicht finden, dann neu erzeugen
            }
            if (result == null)
            {
                // A missing match or a failed Find both lead to a new contact in the chosen
                // folder, so a repeat export updates contacts that already have TSPersID set.
                result = folder.Items.Add(OlItemType.olContactItem);
            }
            return result;
        }

        private void SetFildsPerson(ts_DataPersonal person, ContactItem newItem)
        {
            // Stores the personnel number in the TSPersID user property, the value that FindOrAdd
            // searches for on the next export.
            UserProperty userProp = newItem.UserProperties.Add("TSPersID", OlUserPropertyType.olNumber);
            userProp.Value = person.PersNr;
            // For an address type below 10 the full name joins last and first name with ", "; from
            // 10 upward only the last name is used.
            if ((int)person.ContactCategory.Adressart < 10)
            {
                newItem.FullName = person.Nachname.Add(person.Vorname,", ");
            }
            else
            {
                newItem.FullName = person.Nachname;
            }
            newItem.FirstName = person.Vorname;
            newItem.LastName = person.Nachname;
            newItem.Title = person.Titel;
            // Gender is set only when IsMale has a value; otherwise the contact's gender is left
            // as it was.
            if (person.DataAnrede.IsMale != null)
            {
                newItem.Gender = person.DataAnrede.IsMale.Value ? OlGender.olMale : OlGender.olFemale;
            }
            newItem.JobTitle = person.PFunktion;
            newItem.Department = person.ContactCategory.ContactCategoryName;
            newItem.HomeAddressCity = person.Ort;
            newItem.HomeAddressStreet = person.Str;
            newItem.HomeAddressPostalCode = person.PLZ;
            newItem.HomeAddressCountry = person.LandLang;
            newItem.HomeTelephoneNumber = person.Tel;
            newItem.BusinessTelephoneNumber = person.TelGesch;
            newItem.Email1Address = person.Mail;
            newItem.HomeFaxNumber = person.Fax;
            newItem.MobileTelephoneNumber = person.Handy;
            // The number is also kept as text in User1.
            newItem.User1 = person.PersNr.ToString();            
            // Without Save none of the field changes reach Outlook.
            newItem.Save();
        }
    }
}
