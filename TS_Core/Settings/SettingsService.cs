namespace Jalbeno.Core.Settings
{
    /// <summary>The ISettingsService registered by the program start.</summary>
    public class SettingsService : ISettingsService
    {
    }
}
