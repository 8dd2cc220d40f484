/*
 * Import field ADDRESS_HOUSENUMBER: adds the value to Str of the first address with the Add
 * extension and a space. A street field applied afterwards overwrites Str and drops it.
 */
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Kontakt.Import.AddressFields
{
    internal class NumberImportField : AddressDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "ADDRESS_HOUSENUMBER";
            }
        }

        protected override void SetValue(ts_DataAddress address, string value)
        {
            address.Str = address.Str.Add(value, " ");
        }
    }
}
