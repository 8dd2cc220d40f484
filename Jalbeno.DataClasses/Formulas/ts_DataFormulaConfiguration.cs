using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>
    /// One row of the table FormulaConfiguration: a formula (FormulaType, the name of a class implementing
    /// IFormula) with its parameter (an object stored as XML under its type name), shown under Code.
    /// </summary>
    public class ts_DataFormulaConfiguration : ts_DataClass, IFormulaConfiguration
    {
        internal const string SelectSql = "SELECT t.FormulaConfigurationId, t.Code, t.Name, t.FormulaType, t.ParameterType, t.ParameterXml, t.Module, t.LastModified, t.UserModified FROM FormulaConfiguration t";

        private readonly string m_formulaType;
        private readonly string m_parameterType;
        private readonly string m_parameterXml;
        private IFormula m_formula;
        private object m_parameter;

        internal ts_DataFormulaConfiguration(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            FormulaConfigurationId = Field<int>(record, 0);
            Code = Field<string>(record, 1);
            Name = Field<string>(record, 2);
            m_formulaType = Field<string>(record, 3);
            m_parameterType = Field<string>(record, 4);
            m_parameterXml = Field<string>(record, 5);
            Modul = Field<ts_Module>(record, 6);
        }

        public override int Value
        {
            get { return FormulaConfigurationId; }
        }

        public int FormulaConfigurationId { get; private set; }

        /// <summary>The modules whose views show the configuration.</summary>
        public ts_Module Modul { get; private set; }

        public string Code { get; private set; }

        public string Name { get; private set; }

        /// <summary>The formula; one instance per configuration, so its results stay until the next Reset.</summary>
        public IFormula Formula
        {
            get { return m_formula ?? (m_formula = (IFormula)Activator.CreateInstance(Type.GetType(m_formulaType, true))); }
        }

        public object FormulaParameter
        {
            get
            {
                if (m_parameter == null && !string.IsNullOrEmpty(m_parameterType) && !string.IsNullOrEmpty(m_parameterXml))
                {
                    using (var reader = new StringReader(m_parameterXml))
                    {
                        m_parameter = new XmlSerializer(Type.GetType(m_parameterType, true)).Deserialize(reader);
                    }
                }
                return m_parameter;
            }
        }

        public override string ToString()
        {
            return Code;
        }
    }
}
