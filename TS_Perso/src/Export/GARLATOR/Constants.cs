/*
 * Fixed identifiers for the GARLATOR export, visible only within its assembly.
 */
namespace Jalbeno.Perso.Export.GARLATOR
{
    internal static class Constants
    {
        // Betriebsnummer für den SV-Beitragsnachweis
        internal const string OrganisationNumber = "39112";

        /// <summary>
        /// Held as strings, so leading zeros are preserved.
        /// </summary>
        internal const string DepartmentKeyGarlator = "1581016";
        internal const string DepartmentKeyBfd = "0615401";
        internal const string AdministrationNumberGarlator = "T001";
    }
}
