using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    /// <summary>What a dialog is shown with: the Id of its command and the values it is given.</summary>
    public interface IDialogConfiguration
    {
        string Id { get; }

        IDictionary<string, object> PropertyBag { get; }
    }
}
