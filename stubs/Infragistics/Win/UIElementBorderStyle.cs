// Stand-in for Infragistics.Win.UIElementBorderStyle (Infragistics): border of a control.

namespace Infragistics.Win
{
    public enum UIElementBorderStyle { Default, Solid, InsetSoft }
}
