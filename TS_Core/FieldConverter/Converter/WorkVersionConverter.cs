/*
 * Exposes a work version under "workversion.": titles taken from its work, and the version's own
 * edition and catalogue numbers. Every field is built through Field, which wraps its getter so
 * that a missing version gives empty text. The table is static, case-insensitive and shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter
{
    /// <summary>The fields of a work version and its work, under the prefix "workversion.".</summary>
    public class WorkVersionConverter : ConverterBase<ts_DataWorkVersion>
    {
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            Field("title", v => v.Work.Title),
            Field("originaltitle", v => v.Work.OriginalTitle),
            Field("subtitle", v => v.Work.SubTitle),
            Field("version", v => v.Version),
            Field("publisher", v => v.Publisher == null ? string.Empty : v.Publisher.ToString()),
            Field("catalognumber", v => v.CatalogNumber),
            Field("opusnumber", v => v.OpusNumber),
            Field("ismn", v => v.ISMN),
            Field("setnumber", v => v.SetNumber),
            Field("ordernumber", v => v.OrderNumber)
        }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        public WorkVersionConverter(ts_DataWorkVersion data)
            : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "workversion."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }

        /// <summary>
        /// The settings argument is dropped, so these fields take no pattern.
        /// </summary>
        private static IConverterField Field(string name, Func<ts_DataWorkVersion, string> getValue)
        {
            return new DynamicConverterField<ts_DataWorkVersion>(name, (data, setting) => data == null ? string.Empty : getValue(data));
        }
    }
}
