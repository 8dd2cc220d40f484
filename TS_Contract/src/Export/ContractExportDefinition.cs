/*
 * Describes one named contract export as an XML-serializable settings object; the export job
 * selects it by Name, ignoring case, and passes it to the contract service.
 */
using System;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Jalbeno.Export;
using System.Xml.Serialization;

namespace Jalbeno.Contract.Export
{
  [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
  [XmlRoot]
  public class ContractExportDefinition
  {
    /// <summary>
    /// Status changes after export by default; XML deserialization overwrites this only when the
    /// element is present.
    /// </summary>
    public ContractExportDefinition()
    {
      ChangeStatusAfterExport = true;
    }

    public string Name { get; set; }
    
    public string ContractExportId { get; set; }
    public string ExportPath { get; set; }
    public string StatusId { get; set; }

    public int NewStatusId { get; set; }
    
    public string Settings { get; set; }
    
    public DateTime? PeriodStart { get; set; }
    
    public DateTime? PeriodEnd { get; set; }
    
    public bool ChangeStatusAfterExport { get; set; }
  }
}
