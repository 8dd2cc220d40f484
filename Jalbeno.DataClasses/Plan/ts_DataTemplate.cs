using System;
using Jalbeno.Framework.Tools;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>
    /// One row of the table Vorlagen: a document template for a kind of document, a file under the template
    /// folder (ts_evt.VorlagenPfad; SubPath may also be a full path and may hold environment variables), with
    /// its parameters (an object stored as XML under its type name).
    /// </summary>
    public partial class ts_DataTemplate : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.VorlagenId, t.Name, t.Description, t.SubPath, t.ReportType, t.ParameterType, t.ParameterXml, t.IsBookmarkType, t.Module, t.LastModified, t.UserModified FROM Vorlagen t";

        private readonly string m_parameterType;
        private readonly string m_parameterXml;
        private object m_templateParameter;

        internal ts_DataTemplate(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            VorlagenId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Description = Field<string>(record, 2);
            SubPath = Field<string>(record, 3);
            ReportType = Field<tsReportType>(record, 4);
            m_parameterType = Field<string>(record, 5);
            m_parameterXml = Field<string>(record, 6);
            IsBookmarkType = Field<bool>(record, 7);
            Module = Field<ts_Module>(record, 8);
        }

        public override int Value
        {
            get { return VorlagenId; }
        }

        public int VorlagenId { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        /// <summary>The path of the file, relative to the template folder.</summary>
        public string SubPath { get; private set; }

        public tsReportType ReportType { get; private set; }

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

        /// <summary>The full path of the template's file; throws tsDataVorlagenException when there is no such file.</summary>
        public string GetDokPath()
        {
            string path = Path.Combine(ts_evt.VorlagenPfad, Environment.ExpandEnvironmentVariables(SubPath ?? string.Empty));
            if (!File.Exists(path))
            {
                throw new tsDataVorlagenException("The template file " + path + " does not exist.");
            }
            return path;
        }

        /// <summary>The format of the template's document by its extension: Word (also .rtf/.odt), Excel or PDF; Word for others.</summary>
        public ts_FileTools.FileFormat FileFormat
        {
            get
            {
                string path = SubPath ?? string.Empty;
                if (ts_FileTools.IsFileExcelDocument(path))
                    return ts_FileTools.FileFormat.Excel;
                if (path.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                    return ts_FileTools.FileFormat.PDF;
                return ts_FileTools.FileFormat.Word;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
