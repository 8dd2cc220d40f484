/*
 * Import field ADDRESS_CITY: stores the value as Ort of the person's first address and overwrites
 * the previous city.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.AddressFields
{
    internal class CityImportField : AddressDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "ADDRESS_CITY";
            }
        }

        protected override void SetValue(ts_DataAddress address, string value)
        {
            address.Ort = value;
        }
    }
}
