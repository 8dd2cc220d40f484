namespace Jalbeno.Core.Commands
{
    /// <summary>An object that takes its configuration after it was built.</summary>
    public interface IConfigurable<in T>
    {
        void Configure(T configuration);
    }
}
