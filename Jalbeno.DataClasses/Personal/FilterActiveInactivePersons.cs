using System.ComponentModel;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Which persons a contract filter keeps: only active ones or active and inactive ones.</summary>
    public enum FilterActiveInactivePersons
    {
        [Description("Only active persons")]
        OnlyActive = 0,
        OnlyActivePersons = OnlyActive,
        Active = OnlyActive,
        NurAktive = OnlyActive,
        ActiveOnly = OnlyActive,
        ActivePersons = OnlyActive,
        OnlyActives = OnlyActive,
        [Description("Active and inactive persons")]
        Both = 1,
        AllPersons = Both,
        All = Both,
        AktiveMitarbeiter = OnlyActive
    }
}
