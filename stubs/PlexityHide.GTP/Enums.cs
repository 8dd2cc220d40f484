// Stand-in for PlexityHide.GTP (not served): the enumerations the project's code sets.
namespace PlexityHide.GTP
{
    public enum TimeItemStyle { Default, Star, Star5, Diamond }

    public enum ConflictAreaDrawStyle { Hatch, Rectangle }

    public enum BrushKind { Solid, Gradient, Hatch }

    public enum CellType { Text_Default_Editable, Boolean_Default_Checkbox }

    public enum FishEyeMagnification { X1, X2, X4 }

    public enum ResizingType { Auto, Manual }
}
