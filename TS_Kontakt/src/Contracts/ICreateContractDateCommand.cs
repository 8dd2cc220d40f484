/*
 * Declares a command that creates a contract date for a contract role, with a localized caption
 * and the contract types it supports.
 */
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Annotations;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts
{
    public interface ICreateContractDateCommand
    {
        [NotNull]
        CreateContractDateResult Run([NotNull] ts_DataPersContractRolle contract);

        [LocalizationRequired(true)]
        string Caption { get; }

        ts_DataPersContractType.ts_VArt[] SupportedContractTypes { get; }
    }
}
