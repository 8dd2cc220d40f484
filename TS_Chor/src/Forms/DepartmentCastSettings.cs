/*
 * Settings class stored under Productions/DepartmentSettings, holding one WithGuests flag.
 */
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Chor.Forms
{
    [SettingsInfo("Productions", "DepartmentSettings")]
    public class DepartmentCastSettings
    {
        public bool WithGuests { get; set; }
    }
}
