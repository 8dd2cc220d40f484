namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The kinds of documents a template (ts_DataTemplate) is made for.</summary>
    public enum tsReportType
    {
        Contract = 1,
        rtVertrag = Contract,
        KONTRAKT = Contract,
        ContractRequest = 2,
        Contract_Cancel = 3,
        Contract_Confirm = 4,
        Contract_ConfirmExworks = 5,
        Contract_Remind = 6,
        Contract_Application = 7,
        /// <summary>Letters to persons.</summary>
        Person = 8,
        rtLetter = Person,
        /// <summary>Documents of communication entries (faxes).</summary>
        Kom = 9,
        Kontakt_BodyMeasurement = 10,
        /// <summary>Contracts of a week's engagement.</summary>
        WEEK = 11,
        /// <summary>Data sheets of contracts.</summary>
        DatasheetGD = 12,
        Rapport = 20,
        XlsxTimes = 21,
        DepartmentApplicationForOvertime = 22,
        /// <summary>The notes of an absence of the duty roster: sick, leave, other absence, sick report.</summary>
        DPKRANK_TG = 30,
        DP_URLAUB_TG = 31,
        DPABS_TG = 32,
        DP_MELDUNG_KRANK = 33,
        /// <summary>The comparison of two duty rosters.</summary>
        Dienstplanvergleich = 34,
        /// <summary>The cast overview of an activity (part 006).</summary>
        CastOverview = 40,
        /// <summary>The basic cast of a production's department (part 006).</summary>
        BasicCast = 41
    }
}
