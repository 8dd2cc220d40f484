namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The plan states of absences (ts_DataPersStatus.eStatusStatus) by the names of the plan.</summary>
    public static class ts_DataPersPlanStatus
    {
        public const ts_DataPersStatus.eStatusStatus Genehmigt = ts_DataPersStatus.eStatusStatus.Genehmigt;
        public const ts_DataPersStatus.eStatusStatus Beworben = ts_DataPersStatus.eStatusStatus.Beworben;
    }
}
