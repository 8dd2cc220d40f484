/*
 * Settings page for wage data export profiles with read-write profile settings data.
 */
using Jalbeno.Framework.Annotations;
using Jalbeno.Core.Export;


namespace Jalbeno.Perso.Export
{
    [UsedImplicitly]
    public interface IWageDataExportProfileSettingsPage : IExportProfileSettingsPage
    {
        ExportProfileSettingsData SettingsData { set; get; }
    }
}
