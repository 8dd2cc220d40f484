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
        Ert = Dispo,
        Export = 2,
        Plan = 3,
        tsPlan = Plan
    }
}
