// Stand-in for Infragistics.Win.UltraWinExplorerBar.AppearancesSmall (Infragistics): the
// appearance an item is drawn with in the small (list) view.

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class AppearancesSmall
    {
        public AppearancesSmall()
        {
            Appearance = new Appearance();
        }

        public Appearance Appearance { get; private set; }
    }
}
