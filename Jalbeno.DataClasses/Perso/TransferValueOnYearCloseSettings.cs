using System.Linq;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Formulas.Settings;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>How a time account's balance is closed at the year's end (kept as XML with the account).</summary>
    public class TransferValueOnYearCloseSettings
    {
        public CloseValueMode CloseValueMode { get; set; }

        /// <summary>The number of the account the balance goes into; null for none.</summary>
        public int? TransferInAccountNr { get; set; }

        /// <summary>The account the balance goes into.</summary>
        [XmlIgnore]
        public ts_DataZeitkonten TransferInAccount
        {
            get { return TransferInAccountNr == null ? null : ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.ts_DataZeitkonten).FirstOrDefault(a => a.ZeitKtoNr == TransferInAccountNr.Value); }
        }

        /// <summary>Up to which value the balance is paid out; null for all of it.</summary>
        public double? PayoutValue { get; set; }

        /// <summary>Whether negative balances are carried over too.</summary>
        public bool TransferNegativeValues { get; set; }
    }
}
