// Stand-in for Outlook's ContactItem of the managed Outlook access: the fields the contacts export writes.
using System;

namespace Jalbeno.Framework.ManagedOffice
{
    public interface ContactItem : IDisposable
    {
        UserProperties UserProperties { get; }
        string FullName { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Title { get; set; }
        OlGender Gender { get; set; }
        string JobTitle { get; set; }
        string Department { get; set; }
        string HomeAddressCity { get; set; }
        string HomeAddressStreet { get; set; }
        string HomeAddressPostalCode { get; set; }
        string HomeAddressCountry { get; set; }
        string HomeTelephoneNumber { get; set; }
        string BusinessTelephoneNumber { get; set; }
        string Email1Address { get; set; }
        string HomeFaxNumber { get; set; }
        string MobileTelephoneNumber { get; set; }
        string User1 { get; set; }

        void Save();
    }
}
