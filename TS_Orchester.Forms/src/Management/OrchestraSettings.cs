using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Orchester.Management
{
    /// <summary>The settings of the orchestra for all users (the orchestra settings page saves them).</summary>
    [SettingsInfo("OrchestraSettings", "Settings")]
    public class OrchestraSettings
    {
        /// <summary>Whether the instruments tab of persons lists only the instruments of the user's contracts.</summary>
        public bool ShowInstrumentsOfUsersContractsOnly { get; set; }
    }
}
