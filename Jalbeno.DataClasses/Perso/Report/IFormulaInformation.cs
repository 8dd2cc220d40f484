namespace Jalbeno.DataClasses.Perso.Report
{
    /// <summary>What a formula of time accounts that a module brings tells the time sheet: whether its sum shows, and its value of a day.</summary>
    public interface IFormulaInformation
    {
        /// <summary>The formula whose values this reckons.</summary>
        ts_DataZeitkonten.eFormula FormulaId { get; }

        /// <summary>The settings of a time sheet column of the formula (stored as XML).</summary>
        System.Type ReportColumnSettingsType { get; }

        /// <summary>Whether the time sheet shows the sum of a column with the settings.</summary>
        bool ShowSum(object settings);

        /// <summary>The value of the entry for the account (a number, or for cost unit bonuses a list of CostUnitValue).</summary>
        object GetValue(IDataDienstplanEintrag entry, ts_DataZeitkonten account, object settings);
    }
}
