using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Shows contracts to the user (registered by the contracts' module).</summary>
    public interface IContractViewService
    {
        void ShowContract(ts_DataPersContract contract);
    }
}
