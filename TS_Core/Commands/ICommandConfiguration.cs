namespace Jalbeno.Core.Commands
{
    /// <summary>The registration of a command: its Id and the ICommand that runs it.</summary>
    public interface ICommandConfiguration
    {
        string Id { get; }

        string ImplementingTypeName { get; }
    }
}
