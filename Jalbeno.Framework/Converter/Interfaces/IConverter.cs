using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Converter.Interfaces
{
    /// <summary>
    /// Gives the values of named fields record by record (mail merge, template merge); child
    /// converters give the rows of tables of the current record.
    /// </summary>
    public interface IConverter
    {
        /// <summary>Name under which the converter's fields are known in a template.</summary>
        string FieldNamePrefix { get; }
        Dictionary<string, IConverterField> Fields { get; }
        /// <summary>Moves to the next record; false when there is none.</summary>
        bool MoveNext();
        /// <summary>Goes back before the first record.</summary>
        void Reset();
        bool GetValue(string fieldName, out string fieldValue);
        bool GetValue(string fieldName, out string fieldValue, string pattern, object parameters);
        /// <summary>The converter of a child table of the current record, or null.</summary>
        IConverter GetChildConverter(string tableName);
        /// <summary>The names of the converter's fields (with those of its sub converters) and their descriptions.</summary>
        IDictionary<string, string> GetFieldNamesAndDescriptions();
        /// <summary>The child tables of the current record by name.</summary>
        IDictionary<string, Func<IConverter>> GetChildConverter();

        /// <summary>The type of the settings of the field of the path; null when it takes none.</summary>
        Type GetConverterFieldSettingsType(string contentPath);

        /// <summary>The type of the conditions of the field of the path; null when it takes none.</summary>
        Type GetConditionType(string contentPath);
    }
}
