using System.Globalization;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Extension methods on cultures.</summary>
    public static partial class CultureInfoExtensions
    {
        /// <summary>The neutral culture of a specific one (de-AT gives de); a neutral culture gives itself.</summary>
        public static CultureInfo GetNeutralCulture(this CultureInfo culture)
        {
            CultureInfo neutral = culture;
            while (!neutral.IsNeutralCulture && !neutral.Equals(CultureInfo.InvariantCulture))
            {
                neutral = neutral.Parent;
            }
            return neutral;
        }
    }
}
