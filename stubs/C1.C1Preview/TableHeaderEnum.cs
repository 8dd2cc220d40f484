// Stand-in for C1.C1Preview.TableHeaderEnum (ComponentOne C1Preview, not served): on which pages a
// table's header rows repeat.
namespace C1.C1Preview
{
    public enum TableHeaderEnum
    {
        None = 0,
        All = 1,
        Repeat = All,
        OnEachPage = All
    }
}
