using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of a contact under "Contact.": names, title and main address.</summary>
    public class ContactConverter : ConverterBase<ts_DataPersonal>
    {
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataPersonal>("Name", string.Empty, (data, sett, dict) => data == null ? null : data.Fullname),
            new DynamicConverterField<ts_DataPersonal>("FirstName", string.Empty, (data, sett, dict) => data == null ? null : data.Vorname),
            new DynamicConverterField<ts_DataPersonal>("LastName", string.Empty, (data, sett, dict) => data == null ? null : data.Nachname),
            new DynamicConverterField<ts_DataPersonal>("Title", string.Empty, (data, sett, dict) => data == null ? null : data.Titel),
            new DynamicConverterField<ts_DataPersonal>("Address", string.Empty, (data, sett, dict) => data == null ? null : data.Adresse)
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public ContactConverter(ts_DataPersonal data) : base(data)
        {
        }

        public ContactConverter(IEnumerable<ts_DataPersonal> data) : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "Contact."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
