using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>
    /// Creates the records and the meta data of a CSV file whose rows hold the key, the columns the subclass adds
    /// and the date and user of the last change; each column is named once for both.
    /// </summary>
    public abstract class KeyedDataBuilder<T> : CsvDataBuilder<T>, ICsvMetaDataProvider where T : ts_DataClass
    {
        private readonly string m_fileName;
        private readonly string m_displayFormat;
        private readonly Type m_collectionType;
        private readonly List<Tuple<string, Func<T, object>>> m_functions = new List<Tuple<string, Func<T, object>>>();
        private readonly List<Func<CultureInfo[], CsvColumn>> m_columns = new List<Func<CultureInfo[], CsvColumn>>();

        /// <summary>Starts with the key column, an int without localized names.</summary>
        protected KeyedDataBuilder(string fileName, string displayFormat, Type collectionType, string identityColumnName, Func<T, object> identity)
        {
            m_fileName = fileName;
            m_displayFormat = displayFormat;
            m_collectionType = collectionType;
            Add(identityColumnName, CsvDataType.Int, identity, null);
        }

        protected override Tuple<string, Func<T, object>>[] InitializeFunctions()
        {
            return m_functions.Concat(new[]
            {
                Tuple.Create<string, Func<T, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                Tuple.Create<string, Func<T, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
            }).ToArray();
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            return new CsvFile
            {
                Name = m_fileName,
                DisplayFormat = m_displayFormat,
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(m_collectionType, cultures),
                Columns = m_columns.Select(column => column(cultures)).Concat(new[] { ExportHelper.CreateLastModifiedOnCsvColumn(cultures), ExportHelper.CreateLastModifiedByCsvColumn(cultures) }).ToArray()
            };
        }

        /// <summary>Adds a column: its name and value in the records, its data type, the property of its localized names and the column it refers to.</summary>
        protected void Add(string name, CsvDataType dataType, Func<T, object> value, Expression<Func<T, object>> property, CsvRelation relation = null)
        {
            m_functions.Add(Tuple.Create(name, value));
            m_columns.Add(cultures => new CsvColumn
            {
                Name = name,
                DataType = dataType,
                LocalizedNames = property == null ? null : ExportHelper.CreateLocalizedNamesForProperty(property, cultures),
                Relations = relation == null ? null : new[] { relation }
            });
        }

        /// <summary>Adds a text column with the value and the localized names of the property; its line breaks are converted.</summary>
        protected void AddText(string name, Expression<Func<T, object>> property)
        {
            Func<T, object> read = property.Compile();
            Add(name, CsvDataType.String, data => ((string)read(data)).ConvertLineBreaks(), property);
        }
    }
}
