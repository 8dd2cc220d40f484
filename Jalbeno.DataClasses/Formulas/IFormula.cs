using System.Drawing;

namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>
    /// A calculation over a model (duty roster entries or casts of a period) whose results are read
    /// per key (a contract or a value model) after Calculate.
    /// </summary>
    public interface IFormula
    {
        /// <summary>Forgets all results.</summary>
        /// <summary>The modules whose views offer the formula.</summary>
        ts_Module Modul { get; }

        void Reset();

        /// <summary>Adds the results of the model; results of keys not in the model stay.</summary>
        void Calculate(object model, object parameter);

        double GetValue(object key);

        /// <summary>The colour the value is shown in; Color.Empty for the default.</summary>
        Color GetFormat(object key, object parameter);

        string InformationText(object key);
    }
}
