/*
 * Declares the settable fields of a contact that the code fills in before calling Save.
 */
using System;

namespace Jalbeno.Framework.ManagedOffice
{
    /// <summary>An Outlook contact: the fields the contacts export writes.</summary>
    public interface ContactItem : IDisposable
    {
        /// <summary>
        /// The only readable member; all the fields below can only be set.
        /// </summary>
        UserProperties UserProperties { get; }
        string FullName { set; }
        string FirstName { set; }
        string LastName { set; }
        string Title { set; }
        OlGender Gender { set; }
        string JobTitle { set; }
        string Department { set; }
        string HomeAddressCity { set; }
        string HomeAddressStreet { set; }
        string HomeAddressPostalCode { set; }
        string HomeAddressCountry { set; }
        string HomeTelephoneNumber { set; }
        string BusinessTelephoneNumber { set; }
        string Email1Address { set; }
        string HomeFaxNumber { set; }
        string MobileTelephoneNumber { set; }
        string User1 { set; }

        /// <summary>
        /// Field changes are persisted only by Save.
        /// </summary>
        void Save();
    }
}
