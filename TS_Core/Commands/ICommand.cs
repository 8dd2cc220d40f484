namespace Jalbeno.Core.Commands
{
    /// <summary>A command class a CommandConfiguration names: built by the container when the command runs.</summary>
    public interface ICommand
    {
        bool CanExecute(object parameter);

        void Execute(object parameter);
    }
}
