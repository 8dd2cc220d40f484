namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>A configured formula: its calculation with the parameter it runs with, shown under its code.</summary>
    public interface IFormulaConfiguration
    {
        int Value { get; }

        int FormulaConfigurationId { get; }

        /// <summary>The modules whose views show the configuration.</summary>
        ts_Module Modul { get; }

        string Code { get; }

        string Name { get; }

        IFormula Formula { get; }

        object FormulaParameter { get; }
    }
}
