/*
 * Exposes a note resource under "resource.": its count and the name of its resource type. Both
 * come from a static, case-insensitive table shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter
{
    /// <summary>The fields "count" and "name" (of its type) of a note resource, under the prefix "resource.".</summary>
    public class ResourceConverter : ConverterBase<ts_DataNoteResource>
    {
        /// <summary>
        /// Both fields give empty text for a missing resource, and "name" also does so when the
        /// resource has no type, so a sparse record still yields values.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataNoteResource>("count", (data, setting) => data == null ? string.Empty : data.Count.ToString(CultureInfo.CurrentCulture)),
            new DynamicConverterField<ts_DataNoteResource>("name", (data, setting) => data == null || data.ResourceType == null ? string.Empty : data.ResourceType.Name)
        }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        public ResourceConverter(ts_DataNoteResource data)
            : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "resource."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
