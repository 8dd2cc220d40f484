using Jalbeno.DataClasses.Formulas;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.Einsatzplan.Summen;

namespace Jalbeno.Perso.EinsatzPlan.Summe
{
	/// <summary>
	/// Wraps a <see cref="eSum"/> with a boolean value.
	/// </summary>
	public class FormulaSelectionSum : IFormulaSelection
	{
		/// <summary>
		/// The caption is read once in the constructor; a later change of the sum description is
		/// not shown.
		/// </summary>
		private string m_caption;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sum"></param>
		/// <param name="selected"></param>
		public FormulaSelectionSum(eSum sum, bool selected)
		{
			Checked = selected;
			// The text is taken from the sum when the wrapper is created and is what ToString
			// shows.
			m_caption = DienstplanSum.GetSumDescription(sum);
			Sum = sum;
		}

		/// <summary>
		/// Get the sum.
		/// </summary>
		public eSum Sum { get; private set; }

		/// <summary>
		/// Get or sets a value indicating whether sum/formula is checked.
		/// </summary>
		public bool Checked { get; set; }

		/// <summary>
		/// Return a string representing the selection.
		/// </summary>
		public override string ToString()
		{
			return m_caption;
		}
	}
	
	/// <summary>
	/// Represents a IFormulaConfiguration bool.
	/// </summary>
	public class FormulaSelectionFormula : IFormulaSelection
	{
		/// <summary>
		/// The formula is stored as passed; a null formula makes ToString throw.
		/// </summary>
		private readonly IFormulaConfiguration m_formula;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="formula"></param>
		/// <param name="selected"></param>
		public FormulaSelectionFormula(IFormulaConfiguration formula, bool selected)
		{
			m_formula = formula;
			Checked = selected;
		}

		/// <summary>
		/// Get the formula setting.
		/// </summary>
		public IFormulaConfiguration Formula { get { return m_formula; } }

		/// <summary>
		/// Get or sets whether the formula is selected or not.
		/// </summary>
		public bool Checked { get; set; }

		/// <summary>
		/// Returns a string representing the current selection state.
		/// </summary>
		public override string ToString()
		{
			// The name is read on every call, so renaming the formula shows at once.
			return m_formula.Name;
		}
	}
}
