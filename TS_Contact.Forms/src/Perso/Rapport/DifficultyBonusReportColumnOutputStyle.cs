namespace Jalbeno.Perso.Rapport
{
    /// <summary>What the hardship bonus column shows of a bonus (DifficultyBonusFormulaInformation).</summary>
    public enum DifficultyBonusReportColumnOutputStyle
    {
        /// <summary>The bonus's value.</summary>
        Value,
        Percentage,
        /// <summary>The hourly rate of the bonus's salary level.</summary>
        SpecialHourWage,
        /// <summary>The special hourly rate less the contract's, times the value.</summary>
        Result,
        /// <summary>The contract's hourly rate times the percentage, times the value.</summary>
        PercentageResult,
        ContractHourWage
    }
}
