using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag_C
    {
        /// <summary>The entries of the kind in the period of the department's contracts, of the contract type and of contract types with the tariff when given.</summary>
        public ts_DataDienstplanEintrag_C(TsDBA connection, Zeitraum period, ts_DataDienstplanEintragArt art, ts_DataDienstplanArten department, ts_DataPersContractType contractType, ts_DataPersoParameter tariff)
            : this(connection, new DienstplanFilter(period) { DienstplanEintragArt = art, Department = department })
        {
            if (contractType != null)
                RemoveAll(e => e.Vertrag.ContractType == null || e.Vertrag.ContractType.Value != contractType.Value);
            if (tariff != null)
                RemoveAll(e => e.Vertrag.ContractType == null || e.Vertrag.ContractType.PersoParameter == null || e.Vertrag.ContractType.PersoParameter.Value != tariff.Value);
        }
    }
}
