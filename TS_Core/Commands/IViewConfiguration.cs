namespace Jalbeno.Core.Commands
{
    /// <summary>A view as its security policy sees it.</summary>
    public interface IViewConfiguration
    {
        string Id { get; }

        string ImplementingType { get; }
    }
}
