using Jalbeno.Core.Commands;

namespace Jalbeno.Core
{
    /// <summary>Gives a registered view the command that shows it.</summary>
    public interface ICommandRegistrar
    {
        IActionRegistrar WithCommand(ShowViewCommandConfiguration command);
    }
}
