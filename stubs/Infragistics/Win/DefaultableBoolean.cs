// Stand-in for Infragistics.Win.DefaultableBoolean (Infragistics): three-state option value.

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
}
