/*
 * Import field ADDRESS_STREET: replaces Str of the first address outright, so a house number added
 * before it is lost.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.AddressFields
{
    internal class StreetImportField : AddressDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "ADDRESS_STREET";
            }
        }

        protected override void SetValue(ts_DataAddress address, string value)
        {
            address.Str = value;
        }
    }
}
