using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>What a contact is chosen for: the caption of the choosing button and the kind of contacts offered.</summary>
    public class AddContactParameter
    {
        public string OpenText { get; set; }

        public ts_DataContactCategory.ts_Adressart? AddressType { get; set; }
    }
}
