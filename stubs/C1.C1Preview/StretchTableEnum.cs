// Stand-in for C1.C1Preview.StretchTableEnum (ComponentOne C1Preview, not served): whether a table's columns are stretched or shrunk to fit its width.
namespace C1.C1Preview
{
    public enum StretchTableEnum
    {
        None = 0,
        Shrink = 1
    }
}
