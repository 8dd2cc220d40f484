/*
 * Defines an editor contract that supplies a control, caption, description and resulting task,
 * plus the task type enum.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
	internal interface ITaskEditor
	{
		Control Control { get; }

		string Caption { get; }

		string Description { get; }

		ts_DataAuffTechAufgabe GetTask();
	}

	[TypeConverter(typeof (LocalizedEnumConverter))]
	public enum TaskType
	{
		// DO NOT CHANGE THESE VALUES
		DailyTask = 1, 
		/// <summary>
		/// Value 2 is unused, so casting 2 gives an undefined TaskType.
		/// </summary>
		UnboundTask = 3
	}
}
