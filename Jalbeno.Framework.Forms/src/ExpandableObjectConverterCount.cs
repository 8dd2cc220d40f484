using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Shows a list in a property grid by the number of its items ("3 items"), expandable to the items.</summary>
    public class ExpandableObjectConverterCount : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            ICollection collection = value as ICollection;
            if (destinationType == typeof(string) && collection != null)
            {
                return string.Format(culture, "{0} items", collection.Count);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
