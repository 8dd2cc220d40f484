// Stand-in for ComponentOne C1FlexGrid: handler of ValidateEdit.
namespace C1.Win.C1FlexGrid
{
    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);
}
