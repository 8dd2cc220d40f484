// Stand-in for ComponentOne's C1Report (the banded report engine; not served). The project's code
// imports its namespace C1.C1Report but calls none of its members, so the report class is all there
// is: reports are built with the C1Preview document model of this stub.
namespace C1.C1Report
{
    /// <summary>A banded report (stand-in; the project renders through C1PrintDocument).</summary>
    public class C1Report
    {
    }
}
