namespace Jalbeno.Update.Core
{
	/// <summary>
	/// The state of an entity since its creation; a new entity is Unchanged.
	/// </summary>
	public enum EntityState
	{
		Unchanged = 0,
		Modified = 1
	}
}
