// Stand-in for C1.C1Preview.BreakEnum (ComponentOne C1Preview, not served): the break forced before or after an object.
namespace C1.C1Preview
{
    public enum BreakEnum
    {
        None = 0,
        Page = 1
    }
}
