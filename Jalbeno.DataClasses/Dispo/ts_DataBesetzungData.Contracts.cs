using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungData
    {
        private List<ts_DataCastBonus> m_bonuses;

        /// <summary>The number of the entry.</summary>
        public int BesID
        {
            get { return CastId; }
        }

        /// <summary>The person of the entry.</summary>
        public int PersNrValue
        {
            get { return PersNr; }
        }

        /// <summary>The short name of the role.</summary>
        public string RolleKurz
        {
            get { return BesetzungStd == null ? string.Empty : BesetzungStd.RolleKurz; }
        }

        /// <summary>The bonuses of the entry.</summary>
        public List<ts_DataCastBonus> CastBonus
        {
            get { return m_bonuses ?? (m_bonuses = new ts_DataCastBonus_C(Connection, CastId)); }
            internal set { m_bonuses = value; }
        }

        /// <summary>Writes whether the entry is canceled and the value it is credited with.</summary>
        public void SaveState()
        {
            Touch();
            Connection.ExecuteNonQuery("UPDATE Besetzung SET IsCanceled = @p0, CreditableValue = @p1, LastModified = @p2, UserModified = @p3 WHERE CastId = @p4",
                IsCanceled, CreditableValue, LastModified, UserModified.UserName, CastId);
        }
    }
}
