namespace Jalbeno.Core
{
    /// <summary>An object built by the container that is configured before it is used.</summary>
    public interface IConfigurable<in T>
    {
        void Configure(T configuration);
    }
}
