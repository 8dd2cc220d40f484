/*
 * Holds the dialog's chosen ids for allocation group, cost unit, budget item and wage type, plus
 * several salary level ids.
 */
namespace Jalbeno.Perso.Forms.Payment
{
	public class CreateCashCommandDialogSettings
	{
		public int        AllocationGroupId { get; set; }
        public int        CostUnitId        { get; set; }
        public int        BudgetItemId      { get; set; }
        public int        WageTypeId        { get; set; }
        public int[]      SalaryLevelIds    { get; set; }
	}
}
