using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The contact the user chose.</summary>
    public class AddContactResult
    {
        public AddContactResult(ts_DataPersonal person, bool isNewContact = false)
        {
            Person = person;
            IsNewContact = isNewContact;
        }

        public ts_DataPersonal Person { get; private set; }

        /// <summary>True when the contact was created in the dialog.</summary>
        public bool IsNewContact { get; private set; }
    }
}
