using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts.Pages
{
    /// <summary>The contract page of a chorus contract (see CollectiveInfoPage).</summary>
    internal class ChorInfoPage : CollectiveInfoPage
    {
        public override string Caption
        {
            get { return Resources.ChorInfoPage_PageCaption; }
        }
    }
}
