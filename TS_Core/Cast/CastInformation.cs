using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Dispo.Cast
{
    /// <summary>The fee of a basic cast position in one performance.</summary>
    public class CastInformation
    {
        /// <summary>The fee paying the cast; null for an unnamed or unpaid guest.</summary>
        public ts_DataPersContractRolle ContractRole { get; set; }

        public DisplayedNameType NameType { get; set; }

        public BasicCastPositionData BasicCast { get; set; }

        /// <summary>The performance.</summary>
        public ts_DataAuff Activity { get; set; }

        /// <summary>The cast entry; null when the performance has no cast in the role.</summary>
        public ts_DataBesetzungData Cast { get; set; }

        public double Fee { get; set; }
    }
}
