// Stand-in for ComponentOne C1FlexGrid: arguments of the GridChanged event.
namespace C1.Win.C1FlexGrid
{
    public class GridChangedEventArgs : System.EventArgs
    {
        public GridChangedEventArgs(GridChangedTypeEnum type)
        {
            GridChangedType = type;
        }

        public GridChangedTypeEnum GridChangedType { get; private set; }
    }
}
