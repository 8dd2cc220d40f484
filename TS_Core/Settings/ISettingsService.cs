namespace Jalbeno.Core.Settings
{
    /// <summary>Settings of the program. Its members come with the parts that call them.</summary>
    public interface ISettingsService
    {
    }
}
