using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// Builds the WHERE clause of a filter: conditions joined by AND whose values go in as parameters
    /// @p0, @p1, ... in the order added (as TsDBA passes them).
    /// </summary>
    internal class SqlWhere
    {
        private readonly List<string> m_conditions = new List<string>();
        private readonly List<object> m_values = new List<object>();

        public object[] Values
        {
            get { return m_values.ToArray(); }
        }

        /// <summary>Adds a condition whose placeholders {0}, {1}, ... stand for the given values.</summary>
        public SqlWhere Add(string condition, params object[] values)
        {
            object[] names = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                names[i] = "@p" + m_values.Count;
                m_values.Add(values[i]);
            }
            m_conditions.Add(string.Format(condition, names));
            return this;
        }

        /// <summary>The list "(@pN, ...)" of the values for an IN condition; "(NULL)" matches nothing.</summary>
        public string In(IEnumerable values)
        {
            List<string> names = new List<string>();
            foreach (object value in values)
            {
                names.Add("@p" + m_values.Count);
                m_values.Add(value);
            }
            return names.Count == 0 ? "(NULL)" : "(" + string.Join(", ", names) + ")";
        }

        /// <summary>Adds "column IN (...)" for the values.</summary>
        public SqlWhere AddIn(string column, IEnumerable values)
        {
            m_conditions.Add(column + " IN " + In(values));
            return this;
        }

        public SqlWhere AddRaw(string condition)
        {
            m_conditions.Add(condition);
            return this;
        }

        /// <summary>" WHERE ..." or an empty string when there is no condition.</summary>
        public override string ToString()
        {
            return m_conditions.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", m_conditions.Select(c => "(" + c + ")"));
        }
    }
}
