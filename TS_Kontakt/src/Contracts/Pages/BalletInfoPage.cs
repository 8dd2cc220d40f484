using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    /// <summary>The contract page of a ballet contract (see CollectiveInfoPage).</summary>
    internal class BalletInfoPage : CollectiveInfoPage
    {
        public override string Caption
        {
            get { return Resources.BalletInfoPage_Caption; }
        }
    }
}
