/*
 * An export provider that writes a set of contracts according to a ContractExportDefinition and
 * reports the outcome as an OperationResult.
 */
using Jalbeno.Contract.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Core.Export;
using Jalbeno.Framework.Annotations;

using System;
using System.Collections.Generic;

namespace Jalbeno.Contract
{
    public interface IContractExport : IExportProvider
    {
        OperationResult Export(IEnumerable<ts_DataPersContract> contracts, ContractExportDefinition definition);

        /// <summary>
        /// Null when the provider needs no additional settings; otherwise this is the type that
        /// carries them.
        /// </summary>
        [CanBeNull]
        Type AdditionalSettingsType { get; }
    }
}
