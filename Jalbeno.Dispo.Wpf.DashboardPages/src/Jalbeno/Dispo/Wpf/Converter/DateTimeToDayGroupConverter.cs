/*
 * Turns a DateTime into a day-group header for list grouping, labelling today, tomorrow and the
 * day after and combining the label with the formatted date.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Jalbeno.Dispo.Wpf.Properties;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Dispo.Wpf.Converter
{
    public class DateTimeToDayGroupConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed DateTime. Exact equality with midnight means a value like
            // today at 08:00 gets no label and falls to the empty string.
            var time = (DateTime)value;
            string group;
            if (time == DateTime.Today)
            {
                group = Resources.DayGrouping_Today;
            }
            else if (time == DateTime.Today.AddDays(1))
            {
                group = Resources.DayGrouping_Tomorrow;
            }
            else if (time == DateTime.Today.AddDays(2))
            {
                group = Resources.DayGrouping_DayAfterTomorrow;
            }
            else
            {
                group = string.Empty;
            }

            // The date uses the current culture, not the culture parameter. It shows as the
            // abbreviated weekday, a dot, a space and the short date.
            return group.AddWithBrackets(string.Format("{0:ddd}. {0:d}", time));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way.
            throw new NotSupportedException();
        }
    }
}
