/*
 * Displays booleans as the resource's yes and no texts and reads those texts back; everything else
 * is handled by BooleanConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Jalbeno.Budget.Properties;

namespace Jalbeno.Budget
{
    /// <summary>Shows a boolean setting as the localized yes or no.</summary>
    internal class LocalizedBooleanConverter : BooleanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only bool to string is localized; other conversions go to the base converter.
            if (destinationType == typeof(string) && value is bool)
                return (bool)value ? Resources.LocalizedBooleanConverter_Yes : Resources.LocalizedBooleanConverter_No;
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            // The comparison is exact and case-sensitive. Text that matches neither resource, such
            // as "True", is parsed by BooleanConverter.
            if (text == Resources.LocalizedBooleanConverter_Yes)
                return true;
            if (text == Resources.LocalizedBooleanConverter_No)
                return false;
            return base.ConvertFrom(context, culture, value);
        }
    }
}
