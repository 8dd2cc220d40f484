// Stand-in for Infragistics.Win.Appearance (Infragistics): an appearance object that the
// designers create and hand to controls, or that a collection holds under a key.

namespace Infragistics.Win
{
    public class Appearance : AppearanceBase
    {
    }
}
