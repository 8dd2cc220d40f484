// Stand-in for C1.C1Preview.TableSizingModeEnum (ComponentOne C1Preview, not served): whether table columns or rows take a fixed size or size to their content.
namespace C1.C1Preview
{
    public enum TableSizingModeEnum
    {
        Auto = 0,
        Fixed = 1,
        Default = Auto,
        Fitted = 2,
        Flexible = 3,
        Spread = 4,
        ByWidth = 5
    }
}
