/*
 * Declares a report sort enum shown through a localized converter, and a task assignment enum.
 */
using System.ComponentModel;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
	[TypeConverter(typeof(LocalizedEnumConverter))]
	public enum DradaNixReportSort
	{
		Person,
		Date
	}

	public enum TaskAssignment
	{
		Both,
		Assigned,
		Unassigned,
		/// <summary>
		/// All shares value 0 with Both, so ToString may give either name.
		/// </summary>
		All = Both
	}
}
