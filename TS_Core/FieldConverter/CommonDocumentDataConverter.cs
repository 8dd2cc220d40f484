using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of the common document data under "Document.": Date, Time and User.</summary>
    public class CommonDocumentDataConverter : ConverterBase<CommonDocumentData>
    {
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicDateTimeConverterField<CommonDocumentData>("Date", string.Empty, data => data.Created, "d"),
            new DynamicDateTimeConverterField<CommonDocumentData>("Time", string.Empty, data => data.Created, "t"),
            new DynamicConverterField<CommonDocumentData>("User", string.Empty, (data, sett, dict) => data.UserName)
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public CommonDocumentDataConverter(CommonDocumentData data) : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "Document."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
