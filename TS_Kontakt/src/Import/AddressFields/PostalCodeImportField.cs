/*
 * Import field ADDRESS_ZIP: stores the value as Plz of the person's first address and overwrites
 * any earlier postal code.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.AddressFields
{
    internal class PostalCodeImportField : AddressDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "ADDRESS_ZIP";
            }
        }

        protected override void SetValue(ts_DataAddress address, string value)
        {
            address.Plz = value;
        }
    }
}
