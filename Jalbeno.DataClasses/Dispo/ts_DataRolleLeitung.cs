using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table RolleLeitung: a role category (leading team, actors, ...).</summary>
    public partial class ts_DataRolleLeitung : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.RollenLtgID, t.Rolle, t.Leitungsgruppe, t.CastType, t.LastModified, t.UserModified FROM RolleLeitung t";

        internal ts_DataRolleLeitung(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            RollenLtgID = Field<int>(record, 0);
            Rolle = Field<string>(record, 1);
            Leitungsgruppe = Field<RollenBereich>(record, 2);
            CastType = Field<eInVst>(record, 3);
        }

        /// <summary>How roles of the category are cast (in the performance, the production team, the choir).</summary>
        public eInVst CastType { get; private set; }

        public override int Value
        {
            get { return RollenLtgID; }
        }

        public int RollenLtgID { get; private set; }

        public string Rolle { get; private set; }

        public RollenBereich Leitungsgruppe { get; private set; }

        public string Name
        {
            get { return Rolle; }
        }

        /// <summary>The area of a role category.</summary>
        public enum RollenBereich
        {
            Leitung = 0,
            /// <summary>Actors and singers.</summary>
            Darsteller = 1,
            Akteure = Darsteller,
            Schauspiel = Darsteller
        }
    }
}
