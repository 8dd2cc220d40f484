namespace Jalbeno.Core.Commands
{
    /// <summary>A registered command as its ICommand is configured with it.</summary>
    public interface ICommandConfiguration
    {
        string Id { get; }
    }
}
