/*
 * Hands the injected contract export providers to the configurable export manager base, adding no
 * logic of its own.
 */
using System.Collections.Generic;
using Jalbeno.Core.Export;

namespace Jalbeno.Contract
{
  public class ContractExportManager : ConfigurableExportManagerBase<IContractExport>, IContractExportManager
  {
    public ContractExportManager(IEnumerable<IContractExport> providers)
      : base(providers)
    {
    }
  }
}
