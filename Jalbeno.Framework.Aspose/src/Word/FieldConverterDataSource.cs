using System;
using System.ComponentModel;
using Aspose.Words.MailMerging;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.FieldConverter;
using Jalbeno.Framework.Logging;

namespace Jalbeno.Framework.Aspose.Word
{
    /// <summary>
    /// FieldConverter backed datasource for Aspose.Word.Mailmerge
    /// Creates child data sources for use with TableStart type merge fields.
    /// </summary>
    public class FieldConverterDataSource : IMailMergeDataSource
    {
        [NotNull]
        private readonly IConverter m_converter;

        private readonly string m_tableName;

        [CanBeNull]
        private readonly IImageFieldConverter m_imageFieldConverter;

        /// <summary>
        /// The parser is built only when the first field is read, and it ignores badly formatted
        /// field codes.
        /// </summary>
        private readonly Lazy<FieldParser> m_lazyFieldParser = new Lazy<FieldParser>(
            () => new FieldParser
            {
                IgnoreBadFormat = true
            });

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldConverterDataSource"/> class.
        /// </summary>
        /// <param name="converter">The converter.</param>
        /// <param name="tableName">Name of the table.</param>
        public FieldConverterDataSource([NotNull] IConverter converter, [Localizable(false)] string tableName)
        {
            Requires.NotNull(converter, "converter");

            m_converter = converter;
            m_tableName = tableName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldConverterDataSource"/> class.
        /// </summary>
        /// <param name="converter">The converter.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="imageFieldConverter">The image field converter.</param>
        public FieldConverterDataSource([NotNull] IConverter converter, [Localizable(false)] string tableName, [CanBeNull] IImageFieldConverter imageFieldConverter)
        {
            Requires.NotNull(converter, "converter");

            m_converter = converter;
            m_tableName = tableName;

            m_imageFieldConverter = imageFieldConverter;
        }

        // IMailMergeDataSourceMembers:
        /// <summary>
        /// Gets a data source that represents a child table in the specified data source.
        /// </summary>
        /// <param name="tableName">Name of the child table.</param>
        /// <returns>
        /// <para>The returned data source must implement the <see cref="Aspose.Words.MailMerging.IMailMergeDataSource"/>
        ///         interface and provide access to record(s) of data from the specified table.</para> 
        /// <para>Return <c>null</c> if no table with the specified name exists.</para>
        /// </returns>
        public IMailMergeDataSource GetChildDataSource(string tableName)
        {
            // Child sources are created without the image converter, so images are only served by
            // the top-level source.
            IConverter child = m_converter.GetChildConverter(tableName);

            if (child != null)
            {
                return new FieldConverterDataSource(child, tableName);
            }

            return null;
        }

        /// <summary>
        /// Provides simple "data reader" style access to the Converter data.
        /// </summary>
        /// <param name="fieldName">Name of the field (column).</param>
        /// <param name="fieldValue">When this method returns, contains the value of the specified field (column)
        /// at the current record.</param>
        /// <returns>
        /// Returns <c>true</c> when the value is available or <c>false</c> otherwise.
        /// </returns>
        /// <remarks>
        /// <para>
        /// The Aspose.Words mail merge engine calls this method to get the data for merge 
        /// <see cref="Aspose.Words.Fields.Field"/>s in the document.
        /// </para>
        /// <para>
        /// The field value must not be stringified, simply put the value object into the <paramref name="fieldValue"/> parameter.
        /// The engine will apply the necessary formatting depending on the document and the field.
        /// </para>
        /// <para>
        /// Return <c>false</c> if the specified field is not available in the
        /// current view or a parent view.
        /// When returning <c>false</c> you do not have to set the <paramref name="fieldValue"/> parameter.
        /// </para>
        /// </remarks>
        public bool GetValue(string fieldName, out object fieldValue)
        {
            // The name is wrapped in brackets before parsing, so "Total" is parsed as "[Total]".
            Field field = GetField(fieldName);

            if (field == null)
            {
                fieldValue = String.Empty;
                return false;
            }

            // An image for the field takes precedence over its text value and is returned as raw
            // bytes.
            if (m_imageFieldConverter != null)
            {
                var image = m_imageFieldConverter.GetImage(field.Name);

                if (image != null)
                {
                    var bytes = new Byte[image.Length];
                    // A single Read call is used, so the whole image is expected to arrive in one
                    // read.
                    image.Read(bytes, 0, bytes.Length);

                    fieldValue = bytes;
                    return true;
                }
            }

            var parameters = FieldConverterParameters.FromDictionary(field.Properties);

            string name = field.Name;

            // A name qualified with this table is stripped of the table prefix; for table "Items",
            // "items.Price" becomes "Price". The match ignores case.
            if (!String.IsNullOrEmpty(m_tableName) &&
                name.StartsWith(m_tableName + ".", StringComparison.CurrentCultureIgnoreCase))
            {
                name = name.Right(name.Length - m_tableName.Length - 1);
            }

            bool ret = false;
            string converterValue = String.Empty;
            try
            {
                ret = m_converter.GetValue(name, out converterValue, parameters.Format, parameters);
            }
            catch (Exception ex)
            {
                // A converter error is logged and reported as not found with an empty value rather
                // than ending the merge.
                ts_Logging.LogMessage(ex);
            }
            fieldValue = converterValue;
            return ret;
        }

        private Field GetField(string fieldCode)
        {
            fieldCode = "[" + fieldCode + "]";
            var field = m_lazyFieldParser.Value.ParseField(fieldCode);

            return field;
        }

        /// <summary>
        /// Moves to the next record in the current view.
        /// </summary>
        /// <returns>Returns a value indicating whether there are more records.</returns>
        public bool MoveNext()
        {
            bool result = m_converter.MoveNext();

            // The image converter is advanced with the main converter so both stay on the same
            // record; only the main converter's result is returned.
            if (m_imageFieldConverter != null)
            {
                m_imageFieldConverter.MoveNext();
            }

            return result;
        }

        /// <summary>
        /// Gets the name of the current view.
        /// </summary>
        /// <value>The table name.</value>
        public string TableName
        {
            get { return m_tableName; }
        }

        public IConverter Converter
        {
            get { return m_converter; }
        }
    }
}
