// Stand-in for Infralution.Localization.CultureChangedHandler (Infralution), which is not served.
using System.Globalization;

namespace Infralution.Localization
{
    public delegate void CultureChangedHandler(CultureInfo newCulture);
}
