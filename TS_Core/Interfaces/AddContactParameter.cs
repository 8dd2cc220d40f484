using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>What a contact is chosen for: the caption of the choosing button and the kind of contacts offered.</summary>
    public class AddContactParameter
    {
        public string OpenText { get; set; }

        public ts_DataContactCategory.ts_Adressart? AddressType { get; set; }

        /// <summary>Offers only companies or only persons; wins over <see cref="AddressType"/>.</summary>
        public ts_DataContactCategory.CompanyPerson? CompanyOrPerson { get; set; }

        /// <summary>The values a new contact starts with.</summary>
        public ts_DataContactCategory DefaultContactCategory { get; set; }

        public ts_DataAnrede Salutation { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public ts_DataGroup ModuleGroup { get; set; }
    }
}
