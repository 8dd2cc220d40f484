/*
 * Command-line job that runs one stored contract export chosen by name. GetArguments declares the
 * required -c/--contractexport value, and DoExport reads it back by its short name. The definition
 * is looked up in the global ContractExportSettings list or, when those settings are absent, in a
 * separate global setting stored per name. The definition found is handed to the contract service,
 * and an unknown name is only logged.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.Export;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.CommandLineParser.Arguments;

namespace Jalbeno.Contract.Export
{
  [UsedImplicitly]
  public class ContractExportJob : ExportJobBase
  {
    private readonly ILog m_log;
    private readonly IContractService m_contractService;
    private readonly ISettingsService m_settingsService;

    public ContractExportJob(ILog log, IContractService contractService, ISettingsService settingsService)
      : base(log, settingsService)
    {
      m_log = log;
      m_contractService = contractService;
      m_settingsService = settingsService;
    }

    public override string Name
    {
      get { return Resources.ContractExportJob_Name; }
    }

    public override string Description
    {
      get { return Resources.ContractExportJob_Description; }
    }

    /// <summary>
    /// The single argument is marked mandatory so the parser can reject a call that omits it.
    /// </summary>
    public override IEnumerable<Argument> GetArguments()
    {
      var exportNameArgument = new ValueArgument<string>('c', "contractexport", Resources.ContractExportJob_GetArguments) { Optional = false };

      return new[] { exportNameArgument };
    }

    protected override void DoExport(IEnumerable<Argument> parsedArguments)
    {
      // Matched by the short name 'c' declared in GetArguments; a missing or unparsed argument
      // ends the job silently, with nothing logged.
      var exportNameArgument = parsedArguments.FirstOrDefault(a => a.ShortName == 'c') as ValueArgument<string>;

      if (exportNameArgument == null || exportNameArgument.Parsed == false)
      {
        return;
      }

      var exportName = exportNameArgument.Value;

      ContractExportDefinition definition;

      var settings = m_settingsService.GetGlobalSetting<ContractExportSettings>();

      if (settings != null)
      {
        // Name comparison ignores case, and with duplicate names the first definition in the list
        // wins.
        definition = settings.Definitions.FirstOrDefault(d => d.Name.Equals(exportName, System.StringComparison.OrdinalIgnoreCase));
      }
      else
      {
        // This fallback is used only when no ContractExportSettings object exists at all, not when
        // the list lacks the name.
        definition = ts_DataSetting_C.GetGlobalSetting<ContractExportDefinition>("ContractExportDefinition", exportName); 
      }

      if (definition == null)
      {
        // An unknown export name is logged as an error and no export runs.
        m_log.Error(string.Format(Resources.ContractExportJob_NoExportFound_Error_Format, exportName));
        return;
      }

      m_contractService.Export(definition, false);
    }
  }
}
