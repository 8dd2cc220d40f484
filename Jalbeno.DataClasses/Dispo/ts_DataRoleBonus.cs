/*
 * Holds one role bonus row and writes it with its own SQL. Save inserts when RoleBonusId is 0 and
 * updates otherwise, and Delete removes the stored row and resets the id. The bonus type is kept
 * as ZulagenNr and is resolved from the cached bonus types when Bonus is read.
 */
using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table RoleBonus: a bonus (type and amount) a role of a production carries.</summary>
    public class ts_DataRoleBonus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.RoleBonusId, t.RoleId, t.ZulagenNr, t.BonusValue, t.LastModified, t.UserModified FROM RoleBonus t";

        /// <summary>
        /// A new bonus starts with RoleBonusId 0, which Save treats as not yet stored.
        /// </summary>
        internal ts_DataRoleBonus(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataRoleBonus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            RoleBonusId = Field<int>(record, 0);
            RoleId = Field<int>(record, 1);
            ZulagenNr = Field<int>(record, 2);
            BonusValue = Field<double>(record, 3);
        }

        public override int Value
        {
            get { return RoleBonusId; }
        }

        public int RoleBonusId { get; private set; }

        public int RoleId { get; set; }

        public int ZulagenNr { get; set; }

        public double BonusValue { get; set; }

        /// <summary>The type of the bonus (from the cached bonus types).</summary>
        public ts_DataZulagen Bonus
        {
            // Searches the cache on every read. It yields null when no type has the number, such
            // as the 0 stored after null was assigned.
            get { return ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.patBonusTypes).FirstOrDefault(z => z.ZulagenNr == ZulagenNr); }
            set { ZulagenNr = value == null ? 0 : value.ZulagenNr; }
        }

        public override bool Save(out string message)
        {
            message = null;
            // Runs before either statement; both statements then pass LastModified and
            // UserModified as parameters.
            Touch();
            // On insert, the id is taken from the scalar the batch returns, so a later Save of the
            // same object updates instead of inserting again.
            if (RoleBonusId == 0)
                RoleBonusId = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO RoleBonus (RoleId, ZulagenNr, BonusValue, LastModified, UserModified) VALUES (@p0, @p1, @p2, @p3, @p4); SELECT MAX(RoleBonusId) FROM RoleBonus",
                    RoleId, ZulagenNr, BonusValue, LastModified, UserModified.UserName));
            else
                Connection.ExecuteNonQuery("UPDATE RoleBonus SET RoleId = @p0, ZulagenNr = @p1, BonusValue = @p2, LastModified = @p3, UserModified = @p4 WHERE RoleBonusId = @p5",
                    RoleId, ZulagenNr, BonusValue, LastModified, UserModified.UserName, RoleBonusId);
            return true;
        }

        public override bool Delete()
        {
            if (RoleBonusId == 0)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM RoleBonus WHERE RoleBonusId = @p0", RoleBonusId);
            // Resetting the id to 0 makes a second Delete return false and a later Save insert a
            // new row.
            RoleBonusId = 0;
            return true;
        }
    }
}
