/*
 * Runs one order export from the command line. The required orderexport argument (alias oe) names
 * an export plan. DoExport finds that plan by its Bezeichnung over ts_evt.aktConnection and passes
 * it to OrderExportPlanGenerator.Export, which writes the file and updates the orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Global;
using Jalbeno.Export;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.CommandLineParser;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Order.Export
{
	[UsedImplicitly]
	public class OrderExportJob : ExportJobBase
	{
		private readonly ILog m_log;

		public OrderExportJob(ILog log, ISettingsService settingsService)
			: base(log, settingsService)
		{
			m_log = log;
		}

		public override string Name
		{
			get { return Properties.Resources.OrderExportJob_Name; }
		}

		public override string Description
		{
			get { return Properties.Resources.OrderExportJob_Description; }
		}

		public override IEnumerable<Argument> GetArguments()
		{
			var exportArg = new ValueArgument<string>(' ', "orderexport", Properties.Resources.OrderExportJob_GetArguments)
			{
				Optional = false,
			};
			exportArg.AddAlias("oe");
			return new[] { exportArg };
		}

		protected override void DoExport(IEnumerable<Argument> parsedArguments)
		{
			// If the argument is absent or unparsed, the job ends quietly without exporting
			// anything.
			var exportArg = parsedArguments.FirstOrDefault(a => a.LongName == "orderexport") as ValueArgument<string>;
			if (exportArg == null || !exportArg.Parsed)
				return;
			var exportName = exportArg.Value;

			var plan = new ts_DataOrderExportPlan_C(ts_evt.aktConnection)
				.FirstOrDefault(d => d.Bezeichnung == exportName);

			// An unknown plan name is only logged, so the job ends without an exception.
			if (plan == null)
			{
				m_log.Error(string.Format(Properties.Resources.OrderExportJob_ExportNotFound, exportName));
				return;
			}

			string message;
			// A failed export is different: it is raised as an exception that carries the
			// generator's collected message.
			if (!OrderExportPlanGenerator.Export(plan, out message))
				throw new Exception(message);

		}
	}
}
