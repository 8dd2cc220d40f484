using Jalbeno.Core.Actions;

namespace Jalbeno.Core
{
    /// <summary>Registers actions that execute a registered command.</summary>
    public interface IActionRegistrar
    {
        IActionRegistrar AsAction(ActionConfiguration action);
    }
}
