using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Kontakt
{
    /// <summary>
    /// The filter a distribution list (ts_DataVerteiler) holds: values of filter controls, each under the
    /// name of its control container (the data class it filters, e.g. "ts_DataAuff") and of its object
    /// ("Caption.Column", the column after the last dot). Several values of one field are separated by
    /// ";" and match any of them.
    /// </summary>
    public class ts_DataFilter
    {
        private readonly List<KeyValuePair<string, KeyValuePair<string, string>>> m_values = new List<KeyValuePair<string, KeyValuePair<string, string>>>();

        public ts_DataFilter(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }

        /// <summary>The number of filter values.</summary>
        public int Count
        {
            get { return m_values.Count; }
        }

        public void AddFilterValues(string controlContainerName, string objectName, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                m_values.Add(new KeyValuePair<string, KeyValuePair<string, string>>(controlContainerName, new KeyValuePair<string, string>(objectName, value)));
            }
        }

        /// <summary>The values of one field, separated by ";", or an empty string.</summary>
        public string GetColumnValues(string controlContainerName, string objectName)
        {
            return string.Join(";", m_values.Where(v => v.Key == controlContainerName && v.Value.Key == objectName).Select(v => v.Value.Value));
        }

        /// <summary>
        /// The SQL condition of each control container (key), the conditions of its fields joined by AND:
        /// "(Column = 'value' OR ...)", the values as quoted SQL text.
        /// </summary>
        public Hashtable BuildSQLStatements()
        {
            Hashtable statements = new Hashtable();
            foreach (IGrouping<string, KeyValuePair<string, KeyValuePair<string, string>>> container in m_values.GroupBy(v => v.Key))
            {
                IEnumerable<string> conditions = container.GroupBy(v => v.Value.Key).Select(field =>
                {
                    string column = field.Key.Substring(field.Key.LastIndexOf('.') + 1);
                    IEnumerable<string> values = field.SelectMany(v => v.Value.Value.Split(';')).Select(v => v.Trim()).Where(v => v.Length > 0);
                    return "(" + string.Join(" OR ", values.Select(v => column + " = '" + v.Replace("'", "''") + "'")) + ")";
                });
                statements[container.Key] = string.Join(" AND ", conditions);
            }
            return statements;
        }
    }
}
