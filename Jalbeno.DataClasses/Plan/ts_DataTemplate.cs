using System;
using Jalbeno.Framework.Tools;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>
    /// One row of the table Template: a document template (a Word file at DokPath, which may hold
    /// environment variables) for a kind of document, with its parameters (an object stored as XML under
    /// its type name).
    /// </summary>
    public class ts_DataTemplate : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.TemplateId, t.Description, t.ReportType, t.DokPath, t.ParameterType, t.ParameterXml, t.LastModified, t.UserModified FROM Template t";

        private readonly string m_parameterType;
        private readonly string m_parameterXml;
        private object m_templateParameter;

        internal ts_DataTemplate(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            TemplateId = Field<int>(record, 0);
            Description = Field<string>(record, 1);
            ReportType = Field<tsReportType>(record, 2);
            DokPath = Field<string>(record, 3);
            m_parameterType = Field<string>(record, 4);
            m_parameterXml = Field<string>(record, 5);
        }

        public override int Value
        {
            get { return TemplateId; }
        }

        public int TemplateId { get; private set; }

        public string Description { get; private set; }

        public tsReportType ReportType { get; private set; }

        public string DokPath { get; private set; }

        /// <summary>The parameters of the template; null when it has none.</summary>
        public object TemplateParameter
        {
            get
            {
                if (m_templateParameter == null && !string.IsNullOrEmpty(m_parameterType) && !string.IsNullOrEmpty(m_parameterXml))
                {
                    using (var reader = new StringReader(m_parameterXml))
                    {
                        m_templateParameter = new XmlSerializer(Type.GetType(m_parameterType, true)).Deserialize(reader);
                    }
                }
                return m_templateParameter;
            }
        }

        /// <summary>The full path of the template's document; a template without a path throws tsDataVorlagenException.</summary>
        public string GetDokPath()
        {
            if (string.IsNullOrWhiteSpace(DokPath))
                throw new tsDataVorlagenException(string.Format("The template \"{0}\" has no document.", Description));
            return Path.GetFullPath(Environment.ExpandEnvironmentVariables(DokPath));
        }

        /// <summary>The format of the template's document by its extension: Word (also .rtf/.odt), Excel or PDF; Word for others.</summary>
        public ts_FileTools.FileFormat FileFormat
        {
            get
            {
                string path = DokPath ?? string.Empty;
                if (ts_FileTools.IsFileExcelDocument(path))
                    return ts_FileTools.FileFormat.Excel;
                if (path.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                    return ts_FileTools.FileFormat.PDF;
                return ts_FileTools.FileFormat.Word;
            }
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
