namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Which persons a contract filter keeps: only active ones or active and inactive ones.</summary>
    public enum FilterActiveInactivePersons
    {
        OnlyActive = 0,
        OnlyActivePersons = OnlyActive,
        Active = OnlyActive,
        ActiveOnly = OnlyActive,
        ActivePersons = OnlyActive,
        OnlyActives = OnlyActive,
        AllPersons = 1,
        Both = AllPersons,
        All = Both
    }
}
