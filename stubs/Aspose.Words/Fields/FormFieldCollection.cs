// Stand-in for Aspose.Words (not to be had): the form fields of a range.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Words.Fields
{
    public class FormFieldCollection : IEnumerable
    {
        private readonly List<FormField> m_fields;

        internal FormFieldCollection(CompositeNode container)
        {
            m_fields = container.Descendants().OfType<FormField>().ToList();
        }

        public FormField this[string name]
        {
            get { return m_fields.FirstOrDefault(f => f.Name == name); }
        }

        public IEnumerator GetEnumerator()
        {
            return m_fields.GetEnumerator();
        }
    }
}
