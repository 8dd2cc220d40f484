using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag_C
    {
        /// <summary>The conditions on contracts and kind of entries.</summary>
        private static void AddContractConditions(DienstplanFilter filter, SqlWhere where)
        {
            if (filter.Contracts != null)
                where.AddIn("t.ContractID", filter.Contracts.Select(c => (object)c.VertragsNr));
            if (filter.DienstplanEintragArt != null)
                where.Add("t.DienstplanEintragArtId = {0}", filter.DienstplanEintragArt.DienstplanEintragArtId);
        }
    }
}
