namespace Jalbeno.Core.Settings
{
    /// <summary>Section and key of a setting the settings service reads and writes by name.</summary>
    public class SettingsInfo : Jalbeno.DataClasses.AttributeClasses.SettingsInfo
    {
    }
}
