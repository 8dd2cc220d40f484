namespace Jalbeno.Core.Commands
{
    /// <summary>A view or command that takes its configuration before it is shown or run.</summary>
    public interface IConfigurable<in T>
    {
        void Configure(T configuration);
    }
}
