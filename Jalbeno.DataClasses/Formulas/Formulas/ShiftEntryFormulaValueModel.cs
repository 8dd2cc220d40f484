using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Formulas.Formulas
{
    /// <summary>The key a shift entry formula's result is read with: the contract of a duty roster row.</summary>
    public class ShiftEntryFormulaValueModel
    {
        public ShiftEntryFormulaValueModel(ts_DataPersContract contract)
        {
            Contract = contract;
        }

        public ts_DataPersContract Contract { get; private set; }
    }
}
