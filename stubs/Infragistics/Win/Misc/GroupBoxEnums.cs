// Stand-in for the option enums of Infragistics.Win.Misc.UltraExpandableGroupBox (Infragistics):
// caption alignment, expansion indicator, header click action, header position, vertical text
// orientation, view style and border style.

namespace Infragistics.Win.Misc
{
    public enum GroupBoxCaptionAlignment { Near, Center, Far }

    public enum GroupBoxExpansionIndicator { Default, None }

    public enum GroupBoxHeaderClickAction { Default, ToggleExpansion, Toggle }

    public enum GroupBoxHeaderPosition { Default, LeftInsideBorder, RightInsideBorder }

    public enum GroupBoxVerticalTextOrientation { Default, Horizontal, Down }

    public enum GroupBoxViewStyle { Default, Office2003 }

    public enum GroupBoxBorderStyle { Default, HeaderDoubleSolid }
}
