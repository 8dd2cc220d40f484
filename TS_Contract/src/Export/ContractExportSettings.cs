/*
 * Global settings container holding all named contract export definitions; the constructor starts
 * with an empty list, so a fresh instance has no null list.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.AttributeClasses;

namespace Jalbeno.Contract.Export
{
  [SettingsInfo("Settings", "ContractExportSettings")]
  public class ContractExportSettings
  {
    public ContractExportSettings()
    {
      Definitions = new List<ContractExportDefinition>();
    }

    public List<ContractExportDefinition> Definitions { get; set; }
  }
}
