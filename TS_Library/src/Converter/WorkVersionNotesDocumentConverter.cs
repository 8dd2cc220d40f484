/*
 * Resolves template field names for a notes export over WorkVersionNotesData. The converter
 * reports "data." as its field prefix and has two own fields: "notes" and "sheetname". Names
 * starting "workversion." or "document." map to factories that build a sub-converter from the same
 * data each time they are called. Both lookups are filled in the constructor, so an instance is
 * ready as soon as it exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.FieldConverter.Converter;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Library.Converter
{
    public class WorkVersionNotesDocumentConverter : ConverterBase<WorkVersionNotesData>
    {
        public WorkVersionNotesDocumentConverter(WorkVersionNotesData data)
            : base(data)
        {
            IConverterField[] converterFields = new IConverterField[]
                                     {
                                         new WorkVersionNotesConverterField(), 
                                         new DynamicConverterField<WorkVersionNotesData>("sheetname", 
                                             (notesData, setting) =>
                                             {
                                                 // The "sheetname" field ignores its data and setting
                                                 // and always yields an empty string.
                                                 return "";
                                             })
                                     };
            // Keys compare with OrdinalIgnoreCase, so "Notes" finds the "notes" field.
            // ToDictionary throws if two fields share a name case-insensitively. FieldsLookup is
            // static, so each construction replaces the one dictionary that all instances share,
            // with the same contents every time.
            FieldsLookup = converterFields.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

            // Keys end in a dot, so they act as name prefixes. This map belongs to each instance.
            SubConverterLookup = new Dictionary<string, Func<WorkVersionNotesData, IConverter>>
                                     {
                                         {"workversion.", GetWorkVersion},
                                         {"document.", GetDocumentsConverter},
                                     };

        }

        /// <summary>
        /// Uses none of the notes data. Null data gives a converter over null; any other data gives
        /// one over a new, empty CommonDocumentData.
        /// </summary>
        private IConverter GetDocumentsConverter(WorkVersionNotesData data)
        {
            if (data == null)
            {
                return new CommonDocumentDataConverter(null);
            }

            return new CommonDocumentDataConverter(new CommonDocumentData());
        }

        /// <summary>
        /// There are three cases. Null data passes null on to WorkVersionConverter, and data
        /// without a work version yields an EmptyConverter. Otherwise the work version is wrapped.
        /// </summary>
        private IConverter GetWorkVersion(WorkVersionNotesData data)
        {
            if (data == null)
            {
                return new WorkVersionConverter(null);
            }

            if (data.WorkVersion == null)
            {
                return new EmptyConverter();
            }
            
            return new WorkVersionConverter(data.WorkVersion);
        }

        public override string FieldNamePrefix
        {
            get { return "data."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }

        public override Dictionary<string, Func<WorkVersionNotesData, IConverter>> SubConverter
        {
            get { return SubConverterLookup; }
        }

        private static Dictionary<string, IConverterField> FieldsLookup;
        private Dictionary<string, Func<WorkVersionNotesData, IConverter>> SubConverterLookup;
    }
}
