// Stand-in for C1.C1Preview.OutputRange (ComponentOne C1Preview, not served): the pages an export writes.
namespace C1.C1Preview
{
    public class OutputRange
    {
        public static readonly OutputRange All = new OutputRange();
    }
}
