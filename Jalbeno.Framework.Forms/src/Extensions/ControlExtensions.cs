using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Extensions
{
    [PublicAPI]
    public static class ControlExtensions
    {
        #region DPI

        /// <summary>
        /// Returns the value that is DPI aware within the context of the provided control.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="value"></param>
        /// <param name="designTimeDpi">This is the DPI that the application was designed with. If no value is provided the application will assume 96x96.</param>
        /// <returns></returns>
        public static int GetDpiAwareX(this Control c, int value, PointF? designTimeDpi = null)
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
            // neighbour: 100 at 144 DPI gives 150, and 2.5 gives 2.
            return (Convert.ToInt32(c.GetDpiAwarePointF(new PointF(value, 0), designTimeDpi).X));
        }

        /// <summary>
        /// Returns the Ratio between the provided DesignTimeDPI, and the current DPI, used to determine the scaler value.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="designTimeDpi">This is the DPI that the application was designed with. If no value is provided the application will assume 96x96.</param>
        /// <returns></returns>
        public static float GetDpiRatioX(this Control c, PointF? designTimeDpi = null)
        {
            return c.GetDpiRatio(designTimeDpi).X;
        }

        /// <summary>
        /// Returns the value that is DPI aware within the context of the provided control.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="value"></param>
        /// <param name="designTimeDpi">This is the DPI that the application was designed with. If no value is provided the application will assume 96x96.</param>
        /// <returns></returns>
        public static int GetDpiAwareY(this Control c, int value, PointF? designTimeDpi = null)
        {
            return (Convert.ToInt32(c.GetDpiAwarePointF(new PointF(0, value), designTimeDpi).Y));
        }

        /// <summary>
        /// Returns the Ratio between the provided DesignTimeDPI, and the current DPI, used to determine the scaler value.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="designTimeDpi">This is the DPI that the application was designed with. If no value is provided the application will assume 96x96.</param>
        /// <returns></returns>
        public static float GetDpiRatioY(this Control c, PointF? designTimeDpi = null)
        {
            return c.GetDpiRatio(designTimeDpi).Y;
        }

        /// <summary>
        /// Returns the PointF that is DPI aware within the context of the provided control.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="value"></param>
        /// <param name="designTimeDpi">This is the DPI that the application was designed with. If no value is provided the application will assume 96x96.</param>
        /// <returns></returns>
        public static PointF GetDpiAwarePointF(this Control c, PointF value, PointF? designTimeDpi = null)
        {
            // The ratio is measured again on every call, and each measurement creates a Graphics
            // object. Callers scaling many values can fetch the ratio once and reuse it.
            PointF ratio = c.GetDpiRatio(designTimeDpi);

            float x = (value.X * ratio.X);
            float y = (value.Y * ratio.Y);

            return new PointF(x, y);
        }

        /// <summary>
        /// Returns the Ratio between the provided DesignTimeDPI, and the current DPI, used to determine the scaler value.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="designTimeDpi">This is the DPI that the application was designed with. If no value is provided the application will assume 96x96.</param>
        /// <returns></returns>
        public static PointF GetDpiRatio(this Control c, PointF? designTimeDpi = null)
        {
            // Without an explicit design DPI, 96x96 is assumed.
            if (designTimeDpi == null)
            {
                designTimeDpi = new PointF(96, 96);
            }

            var dpi = c.GetDpi();
            // Each axis is scaled separately, so 120 DPI against 96 gives a ratio of 1.25. A zero
            // design DPI component yields infinity, not an exception.
            return new PointF((dpi.X / designTimeDpi.Value.X), (dpi.Y / designTimeDpi.Value.Y));
        }

        /// <summary>
        /// Returns the current DPI for the provided control.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static PointF GetDpi(this Control c)
        {
            // The Graphics object is disposed before returning; only the DPI values outlive it.
            using (var g = c.CreateGraphics())
            {
                return new PointF(g.DpiX, g.DpiY);
            }
        }

        #endregion DPI

        /// <summary>
        /// Property names come from the expressions rather than strings, so a renamed property is
        /// followed by the compiler.
        /// </summary>
        public static Binding Bind<TControl, TDataSourceItem>(this TControl control, Expression<Func<TControl, object>> controlProperty, TDataSourceItem dataSource, Expression<Func<TDataSourceItem, object>> dataSourceProperty) where TControl : IBindableComponent
        {
            return control.DataBindings.Add(PropertyName.For(controlProperty), dataSource, PropertyName.For(dataSourceProperty));
        }

        /// <summary>
        /// This overload takes an untyped source such as a BindingSource. TDataSourceItem cannot be
        /// inferred from an object argument, so it must be given explicitly.
        /// </summary>
        public static Binding Bind<TControl, TDataSourceItem>(this TControl control, Expression<Func<TControl, object>> controlProperty, object dataSource, Expression<Func<TDataSourceItem, object>> dataSourceProperty) where TControl : IBindableComponent
        {
            return control.DataBindings.Add(PropertyName.For(controlProperty), dataSource, PropertyName.For(dataSourceProperty));
        }
    }
}
