/*
 * Exposes a person's detail record under "detail.": birth date and place, civil names, middle
 * names, nationality and social security number. All come from a static table shared by all
 * instances.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of a person's details ("detail."): birth date and place, civil names, middle names, nationality, social security number.</summary>
    public class PersDetailConverter : ConverterBase<ts_DataPersDetail>
    {
        /// <summary>
        /// Built without a comparer, so names match only in the exact lower case written here.
        /// Every getter reads d directly, so the detail record must not be null.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new List<IConverterField>
        {
            new DynamicConverterField<ts_DataPersDetail>("birthdate", (d, s) => d.Geburtsdatum == null ? string.Empty : d.Geburtsdatum.Value.ToString(ContractConverter.Pattern(s))),
            new DynamicConverterField<ts_DataPersDetail>("birthplace", (d, s) => d.Geburtsort),
            new DynamicConverterField<ts_DataPersDetail>("civilfirstname", (d, s) => d.CivilFirstName),
            new DynamicConverterField<ts_DataPersDetail>("civillastname", (d, s) => d.CivilLastName),
            new DynamicConverterField<ts_DataPersDetail>("middlenames", (d, s) => d.MiddleNames),
            new DynamicConverterField<ts_DataPersDetail>("nationality", (d, s) => d.Nationalitaet),
            new DynamicConverterField<ts_DataPersDetail>("socialsecurityno", (d, s) => d.VersNr)
        }.ToDictionary(f => f.Name);

        public PersDetailConverter(ts_DataPersDetail detail)
            : base(detail)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "detail."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
