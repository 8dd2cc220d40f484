using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.FieldConverter
{
    public partial class Field
    {
        private IDictionary<string, string> m_properties;

        /// <summary>Parameters written after the name as §key_value (keys ignore case).</summary>
        public IDictionary<string, string> Properties
        {
            get { return m_properties ?? (m_properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)); }
        }
    }
}
