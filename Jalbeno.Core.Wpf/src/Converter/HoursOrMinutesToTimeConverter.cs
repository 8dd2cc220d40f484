/*
 * WPF value converter between a stored hours-or-minutes value and a time string, with the
 * binding's ConverterParameter choosing the unit. Null values pass through unchanged in both
 * directions.
 */
using Jalbeno.Framework.Tools;
using System;
using System.Windows.Data;

namespace Jalbeno.Core.Wpf.Converter
{
    public class HoursOrMinutesToTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) { return null; }
            // The parameter must be a HoursOrMinutes value, otherwise this cast throws.
            HoursOrMinutes hoursOrMinutes = (HoursOrMinutes) parameter;
            return ts_DateTime.ConvertHoursOrMinutesValueToTimeString(value, hoursOrMinutes);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) { return null; }
            // The same parameter as in Convert must be used so the round trip keeps the unit.
            HoursOrMinutes hoursOrMinutes = (HoursOrMinutes) parameter;
            return ts_DateTime.ConvertTimeStringToHoursOrMinutesValue(value, hoursOrMinutes);
        }
    }
}
