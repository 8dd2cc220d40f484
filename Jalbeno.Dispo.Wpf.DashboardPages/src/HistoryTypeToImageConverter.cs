/*
 * Value converter for one-way bindings that maps a history entry's tab to an icon. Productions get
 * the production image and any other tab gets the persons image.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Wpf;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    public class HistoryTypeToImageConverter : IValueConverter
    {
        private static readonly BitmapSource PersonsImage;
        private static readonly BitmapSource ProductionsImage;

        /// <summary>
        /// Both bitmaps are converted once and shared by every converter instance.
        /// </summary>
        static HistoryTypeToImageConverter()
        {
            PersonsImage = ImageResources.Persons.ToWpfBitmap();
            ProductionsImage = ImageResources.Production.ToWpfBitmap();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not an eTab throws on this unboxing cast.
            var tab = (ts_dataLogConfirmation.eTab) value;
            if (tab == ts_dataLogConfirmation.eTab.Productions)
            {
                return ProductionsImage;
            }
            return PersonsImage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
