namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Which persons a contract filter keeps: only active ones or active and inactive ones.</summary>
    public enum FilterActiveInactivePersons
    {
        OnlyActive = 0,
        OnlyActivePersons = OnlyActive,
        Both = 1,
        All = Both,
        AktiveMitarbeiter = OnlyActive
    }
}
