using System;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZeitkonten
    {
        /// <summary>How the balance of an account is computed.</summary>
        public enum eFormula
        {
            Standard = 0,
            Stechuhr = 1,
            ClassicNight = 2,
            Mibenix = 3,
            Urlaub = 4
        }

        /// <summary>How the balance of the account is computed (column Formula).</summary>
        public eFormula Formula
        {
            get { return (eFormula)Column("Formula"); }
        }

        /// <summary>Whether the account holds credits (column IsCredit).</summary>
        public bool IsCredit
        {
            get { return Column("IsCredit") != 0; }
        }

        /// <summary>The kind of year close of the account (column YearCloseTypeId).</summary>
        public int YearCloseTypeId
        {
            get { return Column("YearCloseTypeId"); }
        }

        /// <summary>The modules (flags) the account is used in (column Module; none: all).</summary>
        public ts_Module Module
        {
            get { return (ts_Module)Column("Module"); }
        }

        private int Column(string column)
        {
            object value = Connection.ExecuteScalar("SELECT CAST(t." + column + " AS INT) FROM Zeitkonten t WHERE t.ZeitKtoNr = @p0", ZeitKtoNr);
            return value == null ? 0 : Convert.ToInt32(value);
        }
    }
}
