using System.Resources;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;

namespace Jalbeno.Core
{
    /// <summary>What a module registers in the main window: actions, commands, views and their string resources.</summary>
    public interface IRegistrar
    {
        void RegisterAction(ActionConfiguration action);

        IActionRegistrar RegisterCommand(CommandConfiguration command);

        ICommandRegistrar RegisterView(ViewConfiguration view);

        void RegisterStringResources(ResourceManager resourceManager);
    }
}
