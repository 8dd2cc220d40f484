// Stand-in for ComponentOne C1FlexGrid: the kind of line drawn around cells of a style.
namespace C1.Win.C1FlexGrid
{
    public enum BorderStyleEnum
    {
        None,
        Flat
    }
}
