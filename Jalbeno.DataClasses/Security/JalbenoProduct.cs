/*
 * The names are stored as integers. Dispo is 1 and each later name is one more than the one
 * before, so inserting or reordering a name shifts the stored number of every name after it; no
 * name has the value 0.
 */
namespace Jalbeno.DataClasses.Security
{
    /// <summary>The products a licence grants; each module names its products with [JalbenoProduct].</summary>
    public enum JalbenoProduct
    {
        Dispo = 1,
        DispoManagement,
        Disposition,
        Management,
        Contact,
        Contract,
        Contracts,
        Artistic,
        Entry,
        Performance,
        PerformanceMaster,
        SceneMaster,
        CastPlanMaster,
        Perso,
        JalbenoPerso,
        JalbenoPerson,
        AK,
        CapacityOrdering,
        Chor,
        TS_Chor,
        Orchester,
        TS_Orchester,
        Budget,
        Order,
        ExportOnly,
        EnsembleEntertainmentManager
    }
}
