namespace Jalbeno.Core.Commands
{
    /// <summary>The code a command configuration (by its ImplementingTypeName) runs with the parameter it is executed with.</summary>
    public interface ICommand
    {
        bool CanExecute(object parameter);

        void Execute(object parameter);
    }
}
