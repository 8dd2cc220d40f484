using System.Collections.Generic;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The contract tracking entries that wait for the logged-in user.</summary>
    public interface IContractTrackingNotifyService
    {
        IEnumerable<IContractTrackingViewItem> GetContractTrackingViewItems();
    }
}
