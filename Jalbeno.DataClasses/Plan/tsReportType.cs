namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The kinds of documents a template (ts_DataTemplate) is made for.</summary>
    public enum tsReportType
    {
        Contract = 1,
        ContractRequest = 2,
        Contract_Cancel = 3,
        Contract_Confirm = 4,
        Contract_ConfirmExworks = 5,
        Contract_Remind = 6,
        Contract_Application = 7,
        Rapport = 20,
        XlsxTimes = 21,
        DepartmentApplicationForOvertime = 22,
        /// <summary>The notes of an absence of the duty roster: sick, leave, other absence, sick report.</summary>
        DPKRANK_TG = 30,
        DP_URLAUB_TG = 31,
        DPABS_TG = 32,
        DP_MELDUNG_KRANK = 33,
        /// <summary>The comparison of two duty rosters.</summary>
        Dienstplanvergleich = 34
    }
}
