namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The kind of costs a maturity date (a contract date on which a payment is due) is for; the number its template entry gives.</summary>
    public enum MaturityCostType
    {
        /// <summary>The fee as the contract gives it.</summary>
        Original = 0,
        /// <summary>A fee per performance, due at its maturity date.</summary>
        Performance = 1,
        /// <summary>A rehearsal fee.</summary>
        Rehearsal = 2,
        /// <summary>A fixed fee for the production.</summary>
        ProductionSpecific = 3,
        /// <summary>A monthly fee.</summary>
        Monthly = 4,
        /// <summary>A fee for one performance the person is cast in.</summary>
        Casual = 5,
        /// <summary>A production's fixed fee of a performer (the budget's split of fixed fees by the role's area).</summary>
        LeadActror = 6,
        /// <summary>A production's fixed fee of the direction.</summary>
        LeadPersonnel = 7,
        /// <summary>The flat travel and overnight charges of a performer's production fee.</summary>
        ActorNonFixCharges = 8,
        /// <summary>The flat travel and overnight charges of the direction's production fee.</summary>
        LeadingNonFixCharges = 9
    }
}
