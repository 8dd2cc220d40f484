using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Selects fees (PersContractRolle) for ts_DataPersContractRolle_C.</summary>
    public class PersContractRolleFilter
    {
        /// <summary>Only fees whose own or contract's period overlaps it.</summary>
        public Zeitraum? Period { get; set; }
    }
}
