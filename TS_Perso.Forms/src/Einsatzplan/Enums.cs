/*
 * Enums naming which end of a time range changed and whether to create or send-and-create.
 */
namespace Jalbeno.Perso.EinsatzPlan
{
	public enum ChangedTime
	{
		Begin,
		End
	}

	public enum SendCreateFunction
	{
		Create,
		SendAndCreate
	}
}
