namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The kinds of contract types (ts_DataPersContractType.ts_VArt) by the names of the contract data.</summary>
    public static class ts_DataContractType
    {
        public static class ts_Dataart
        {
            public const ts_DataPersContractType.ts_VArt Biblio = ts_DataPersContractType.ts_VArt.Biblio;
        }
    }
}
