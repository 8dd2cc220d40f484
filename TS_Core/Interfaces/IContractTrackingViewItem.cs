namespace Jalbeno.Core.Interfaces
{
    /// <summary>An entry of the contract tracking on the start page.</summary>
    public interface IContractTrackingViewItem
    {
        /// <summary>The value of the first column.</summary>
        string Name1 { get; }

        /// <summary>The value of the second column.</summary>
        string Name2 { get; }

        string Description { get; }

        /// <summary>The section the entry is grouped under.</summary>
        string Section { get; }

        /// <summary>The command run when the entry is clicked.</summary>
        string CommandId { get; }

        object Data { get; }
    }
}
