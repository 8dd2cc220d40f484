/*
 * Holds one bonus or fee line as a fixed record. Every value is given once to the constructor and
 * is only read afterwards, because all setters are private.
 */
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.CashCommand;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.DataModel
{
    /// <summary>A bonus or fee of a contract, as the time sheets give them (see <see cref="IRoleBonusFee"/>).</summary>
    public class BonusFee : IRoleBonusFee
    {
        /// <summary>
        /// Stores every value as given, without checks, so null references and a value of any sign
        /// are kept exactly as passed.
        /// </summary>
        public BonusFee(ts_DataPersContract contract, ts_DataZeitkonten timeAccount, ts_DataCostUnit costUnit, ts_DataAuff activity,
            ts_DataWageType wageType, Zeitraum period, double value, string note)
        {
            Contract = contract;
            TimeAccount = timeAccount;
            CostUnit = costUnit;
            Activity = activity;
            WageType = wageType;
            Period = period;
            Value = value;
            Note = note;
        }

        public ts_DataPersContract Contract { get; private set; }

        public ts_DataZeitkonten TimeAccount { get; private set; }

        public ts_DataCostUnit CostUnit { get; private set; }

        public ts_DataAuff Activity { get; private set; }

        public ts_DataWageType WageType { get; private set; }

        public Zeitraum Period { get; private set; }

        /// <summary>
        /// The amount of the bonus or fee; the class attaches no unit or sign rule to it.
        /// </summary>
        public double Value { get; private set; }

        public string Note { get; private set; }
    }
}
