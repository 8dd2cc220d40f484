/*
 * Registry of activity export providers: add, remove, list or look one up by name (may be null),
 * create or list export settings, and find possible upgrades for a provider.
 */
using System.Collections.Generic;
using Jalbeno.Framework.Annotations;
using Jalbeno.DataClasses.Plan;

namespace Jalbeno.Export
{
	public interface IExportManager
	{
		void RegisterActivityExport([NotNull] IActivityExport export);

		void UnregisterActivityExport([NotNull] IActivityExport export);

		[NotNull]
		IActivityExport[] GetRegisteredActivityExports();

		[CanBeNull]
		IActivityExport GetActivityExport([NotNull] string name);

		[NotNull]
		ts_DataPlanExport GetNew();

		[NotNull]
		IList<ts_DataPlanExport> GetExportList();

		[NotNull]
		IEnumerable<IActivityExport> GetPossibleUpgrades([NotNull] IActivityExport provider);
	}
}
