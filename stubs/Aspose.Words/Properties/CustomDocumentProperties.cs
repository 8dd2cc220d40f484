// Stand-in for Aspose.Words (not to be had): the user's properties of a document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Words.Properties
{
    /// <summary>
    /// Only the non-generic IEnumerable is implemented here, whereas Aspose.Words enumerates these
    /// as IEnumerable&lt;DocumentProperty&gt;.
    /// </summary>
    public class CustomDocumentProperties : IEnumerable
    {
        private readonly List<DocumentProperty> m_properties = new List<DocumentProperty>();

        public DocumentProperty this[string name]
        {
            get { return m_properties.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public DocumentProperty Add(string name, string value) { return AddValue(name, value); }
        public DocumentProperty Add(string name, bool value) { return AddValue(name, value); }
        public DocumentProperty Add(string name, DateTime value) { return AddValue(name, value); }
        public DocumentProperty Add(string name, double value) { return AddValue(name, value); }
        public DocumentProperty Add(string name, int value) { return AddValue(name, value); }

        private DocumentProperty AddValue(string name, object value)
        {
            m_properties.RemoveAll(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            var property = new DocumentProperty(name, value);
            m_properties.Add(property);
            return property;
        }

        public IEnumerator GetEnumerator()
        {
            return m_properties.ToList().GetEnumerator();
        }
    }
}
