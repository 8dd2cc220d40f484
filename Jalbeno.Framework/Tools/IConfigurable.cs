namespace Jalbeno.Framework.Tools
{
    /// <summary>An object configured from stored settings.</summary>
    public interface IConfigurable<T>
    {
        void Configure(T configuration);
    }
}
