using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Perso.EinsatzPlan
{
	/// <summary>
	/// Container for the parameters which are passed to the <see cref="IRosterHeaderConverter.Convert"/> method.
	/// </summary>
	public class RosterHeaderConverterData
	{

		/// <summary>
		/// Create ne data.
		/// </summary>
		public RosterHeaderConverterData([NotNull]ts_DataAuff activity, [NotNull]ts_DataDienstplanArten department, [CanBeNull] ts_DataAuffDienstplanArten activityDepartmentInformation, [NotNull] IEnumerable<ITaskInformation> taskInformations)
		{
			// The three required arguments are checked before any property is set; the activity
			// department information may be null.
			Requires.NotNull(activity, "activity");
			Requires.NotNull(department, "department");
			Requires.NotNull(taskInformations, "taskInformations");

			Activity = activity;
			Department = department;
			ActivityDepartmentInformation = activityDepartmentInformation;
			TaskInformations = taskInformations;
		}

		/// <summary>
		/// Get the selected activity.
		/// </summary>
		[NotNull]
		public ts_DataAuff Activity { get; private set; }

		/// <summary>
		/// Get the department of the user.
		/// </summary>
		[NotNull]
		public ts_DataDienstplanArten Department { get; private set; }

		/// <summary>
		/// Includes department specific settings for the current activity.
		/// </summary>
		[CanBeNull]
		public ts_DataAuffDienstplanArten ActivityDepartmentInformation { get; private set; }

		/// <summary>
		/// Get all tasks to display.
		/// </summary>
		[NotNull]
		public IEnumerable<ITaskInformation> TaskInformations { get; private set; }
	}
}
