using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Jalbeno.Core.Export
{
    /// <summary>
    /// Builds the header and the values of the rows (of type T) of a configurable export from its field
    /// configurations, in their order; a field the export does not offer gives empty values. A value
    /// with a length is cut or filled up to it.
    /// </summary>
    public class FieldExportDataBuilder<T>
    {
        private readonly ExportFieldFactoryBase<T> m_factory;
        private readonly IList<FieldConfiguration> m_configurations;

        public FieldExportDataBuilder(ExportFieldFactoryBase<T> factory, IEnumerable<FieldConfiguration> configurations)
        {
            m_factory = factory;
            m_configurations = configurations.ToList();
        }

        public string[] GetHeader()
        {
            return m_configurations.Select(c =>
            {
                if (!string.IsNullOrEmpty(c.Header))
                    return c.Header;
                IExportField<T> field = m_factory.GetField(c.ExportFieldId);
                return field == null ? c.ExportFieldId : field.DisplayName;
            }).ToArray();
        }

        public object[] GetData(T data)
        {
            return m_configurations.Select(c => (object)GetValue(data, c)).ToArray();
        }

        private string GetValue(T data, FieldConfiguration configuration)
        {
            IExportField<T> field = m_factory.GetField(configuration.ExportFieldId);
            CultureInfo culture = string.IsNullOrEmpty(configuration.CultureName) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(configuration.CultureName);
            string value = field == null ? string.Empty : field.GetValue(data, configuration.Format, culture) ?? string.Empty;
            if (configuration.Length <= 0)
                return value;
            if (value.Length > configuration.Length)
                return value.Substring(0, configuration.Length);
            char padding = string.IsNullOrEmpty(configuration.PaddingChar) ? ' ' : configuration.PaddingChar[0];
            return configuration.AlignRight ? value.PadLeft(configuration.Length, padding) : value.PadRight(configuration.Length, padding);
        }
    }
}
