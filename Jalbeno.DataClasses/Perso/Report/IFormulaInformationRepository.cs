namespace Jalbeno.DataClasses.Perso.Report
{
    /// <summary>The information of the formulas modules bring, and their column settings.</summary>
    public interface IFormulaInformationRepository
    {
        /// <summary>The information of the formula; null when no module brings it.</summary>
        IFormulaInformation GetInformation(ts_DataZeitkonten.eFormula formula);

        /// <summary>The settings of a time sheet column of the formula written in the XML; null when there are none (a new one with createDefault).</summary>
        object DeserializeSettings(string xml, ts_DataZeitkonten.eFormula formula, bool createDefault);
    }
}
