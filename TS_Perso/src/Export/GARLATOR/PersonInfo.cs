/*
 * Pairs a person's internal number with an optional personnel number.
 */
namespace Jalbeno.Perso.Export.GARLATOR
{
	public struct PersonInfo
	{
		public int PersNr { get; set; }
		public long? Personalnummer { get; set; }
	}
}
