/*
 * Import field ADDRESS_COUNTRY: sets Land of the person's first address and maps the value to a
 * code from the cached Land list where possible.
 */
using System.Linq;

using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Kontakt.Import.AddressFields
{
    internal class CountryImportField : AddressDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "ADDRESS_COUNTRY";
            }
        }

        protected override void SetValue(ts_DataAddress address, string value)
        {
            var country = ts_evt.BasicCache.GetData_C<ts_DataLand_C>(ts_BasicData.Land)
                .FirstOrDefault(c => c.Name.EqualsIC(value) || c.Code.EqualsIC(value));
            // A value matching a cached country's Name or Code by EqualsIC stores that country's
            // Code. An unmatched value is stored unchanged.
            address.Land = country != null ? country.Code : value;
        }
    }
}
