/*
 * Import field ADDRESS_C/O: stores the value in Co of the person's first address and replaces any
 * earlier value.
 */
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.AddressFields
{
    internal class COImportField : AddressDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "ADDRESS_C/O";
            }
        }

        protected override void SetValue(ts_DataAddress address, string value)
        {
            address.Co = value;
        }
    }
}
