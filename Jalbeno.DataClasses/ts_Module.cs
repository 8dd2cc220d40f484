namespace Jalbeno.DataClasses
{
    /// <summary>
    /// The program module a group (ts_DataGroup) belongs to. The parts name the activity planning module
    /// Dispo, Activity, Production or Ert.
    /// </summary>
    public enum ts_Module
    {
        Dispo = 1,
        tsDispo = Dispo,
        Activity = Dispo,
        Production = Dispo,
        Disposition = Dispo,
        Ert = Dispo,
        Export = 2,
        Plan = 3,
        tsPlan = Plan,

        /// <summary>Staff planning: duty rosters and time sheets.</summary>
        Perso = 4,

        /// <summary>Staff deployed by the duty roster.</summary>
        Einsatzplan = 8,

        /// <summary>The organisation (mailing lists and master data of all modules).</summary>
        Org = 16
    }
}
