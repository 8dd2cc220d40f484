/*
 * Supplies document-wide values to fields prefixed "document.". Both fields handle missing data by
 * giving empty text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields "date" (short date) and "user" of a document, under the prefix "document.".</summary>
    public class CommonDocumentDataConverter : ConverterBase<CommonDocumentData>
    {
        /// <summary>
        /// Shared by all instances. Names match without regard to case, so "Date" and "DATE" both
        /// find the date field.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<CommonDocumentData>("date", (data, setting) => data == null ? string.Empty : data.Date.ToString("d", CultureInfo.CurrentCulture)),
            new DynamicConverterField<CommonDocumentData>("user", (data, setting) => data == null ? string.Empty : data.UserName)
        }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Wraps data that may be null; each field checks for null itself.
        /// </summary>
        public CommonDocumentDataConverter(CommonDocumentData data)
            : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "document."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
