/*
 * Maps address field names to text taken from an address, for templates that use the "address."
 * prefix. This is the same key under which the contact converter reaches a person's primary
 * address.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of addresses ("address."): the name of its person, street, zip code, city, country and c/o.</summary>
    public class AddressConverter : ConverterBase<ts_DataAddress>
    {
        /// <summary>
        /// Built once and shared by all instances, because the fields read only the address. Keys
        /// are matched exactly, including case, since no comparer is given.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new List<IConverterField>
        {
            new DynamicConverterField<ts_DataAddress>("name", (a, s) => a.Parent == null ? string.Empty : a.Parent.Fullname),
            new DynamicConverterField<ts_DataAddress>("co", (a, s) => a.Co),
            new DynamicConverterField<ts_DataAddress>("street", (a, s) => a.Str),
            new DynamicConverterField<ts_DataAddress>("zipcode", (a, s) => a.Plz),
            new DynamicConverterField<ts_DataAddress>("city", (a, s) => a.Ort),
            new DynamicConverterField<ts_DataAddress>("country", (a, s) => a.Land)
        }.ToDictionary(f => f.Name);

        /// <summary>
        /// The address may belong to no person; the name field then gives empty text instead of
        /// failing.
        /// </summary>
        public AddressConverter(ts_DataAddress address)
            : base(address)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "address."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
