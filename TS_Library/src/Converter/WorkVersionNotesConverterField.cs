/*
 * Provides the "notes" template field for merges over WorkVersionNotesData. The field parameters
 * name a note, and the field finds the first note resource whose type name matches. It then
 * returns either that note's count or a string evaluated from a format against a ResourceConverter
 * built on the note. Missing parameters and unknown notes give an empty string instead of an
 * error.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.Core.FieldConverter.Converter;
using Jalbeno.Core.FieldConverter.ConverterFieldSettings.Base;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Library.Converter
{
    public class WorkVersionNotesConverterField : ConverterFieldBase<WorkVersionNotesData>
    {
        public override string Name
        {
            get { return "notes"; }
        }

        public override System.Type SettingsType
        {
            get { return typeof(WorkVersionNotesConverterFieldSettings); }
        }

        public override string GetValue(WorkVersionNotesData data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary)
        {
            // A setting whose Settings is not FieldConverterParameters, including null, renders as
            // an empty string.
            var converterParameters = parameter.Settings as FieldConverterParameters;
            if (converterParameters == null)
            {
                return string.Empty;
            }

            var noteName = converterParameters.Item;

            // Spaces are removed from the resource type name before EqualsIC compares it to the
            // item, so an item "StringParts" matches a type named "String Parts". When several
            // notes match, the first in the list wins.
            var note = data.Notes.FirstOrDefault(n => n.ResourceType.Name.Replace(" ", "").EqualsIC(noteName));
            if (note == null)
            {
                return string.Empty;
            }
            // With no Format the output is the count as text, e.g. Count 3 gives "3".
            if (string.IsNullOrEmpty(converterParameters.Format))
            {
                return note.Count.ToString();
            }

            var resourceConverter = new ResourceConverter(note);
            // The converter is advanced once with MoveNext before the format is evaluated against
            // it.
            resourceConverter.MoveNext();
            return resourceConverter.EvaluateString(converterParameters.Format);
        }

        public override string Description
        {
            get { return string.Empty; }
        }
    }  
}
