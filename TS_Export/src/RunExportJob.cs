/*
 * Declares a command-line job that runs one named export. Name and description come from
 * resources, and the job takes a single required -e/--export string argument. On export, the
 * parsed value is handed to a new ExportTask, which is run.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.Core.Settings;
using Jalbeno.Framework.CommandLineParser.Arguments;

namespace Jalbeno.Export
{
    public class RunExportJob : ExportJobBase
    {
        public RunExportJob(ILog log, ISettingsService settingsService)
            : base(log, settingsService)
        {
        }

        #region IJob Members

        public override string Name
        {
            get { return Properties.Resources.RunExportJob_Name; }
        }

        public override string Description
        {
            get { return Properties.Resources.RunExportJob_Description; }
        }

        public override IEnumerable<Argument> GetArguments()
        {
            // Optional is set to false, so the parser treats the export name as required.
            var exportNameArg = new ValueArgument<string>('e', "export",
                Properties.Resources.RunExportJob_ArgumentsDescription_Export)
            {
                Optional = false
            };

            return new[]
            {
                exportNameArg
            };
        }

        protected override void DoExport(IEnumerable<Argument> parsedArguments)
        {
            // Looks up the argument by short name 'e'. If it is missing, is not a string value
            // argument, or was not parsed, no export runs.
            var soldOutArg = parsedArguments.FirstOrDefault(a => a.ShortName == 'e') as ValueArgument<string>;
            if (soldOutArg == null || !soldOutArg.Parsed)
                return;

            string exportName = soldOutArg.Value;
            var runTask = new ExportTask(exportName);
            runTask.Run();
        }

        #endregion
    }
}
