using System;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>An object that knows whether it is the active one of its region.</summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
