using System.Data;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The time account a kind of availability books on, with the basic formulas of absences.</summary>
    public class TimeAccount : ts_DataZeitkonten
    {
        public enum eBasicFormulas
        {
            Urlaub = ts_DataZeitkonten.eFormula.Urlaub
        }

        internal TimeAccount(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        public new eBasicFormulas Formula
        {
            get { return (eBasicFormulas)base.Formula; }
        }
    }
}
