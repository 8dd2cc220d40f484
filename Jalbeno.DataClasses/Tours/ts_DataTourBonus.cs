/*
 * Reads one TourBonus row into read-only properties and resolves the bonus type on demand from the
 * shared basic-data cache by ZulageID.
 */
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Tours
{
    /// <summary>One row of the table TourBonus: a bonus the staff of a tour get each day, with its default value.</summary>
    public class ts_DataTourBonus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.TourBonusID, t.TourID, t.ZulageID, t.DefaultValue, t.LastModified, t.UserModified FROM TourBonus t";

        /// <summary>
        /// Fields are read by position in the order of SelectSql; LastModified and UserModified, at
        /// positions 4 and 5, are not read here.
        /// </summary>
        internal ts_DataTourBonus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            TourBonusID = Field<int>(record, 0);
            TourID = Field<int>(record, 1);
            ZulageID = Field<int>(record, 2);
            DefaultValue = Field<double>(record, 3);
        }

        public override int Value
        {
            get { return TourBonusID; }
        }

        public int TourBonusID { get; private set; }

        public int TourID { get; private set; }

        internal int ZulageID { get; private set; }

        public double DefaultValue { get; private set; }

        public ts_DataZulagen Bonus
        {
            // Searched in the cache on every read; null when no bonus type there has this
            // ZulageID.
            get { return ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.ts_DataZulagen).FirstOrDefault(z => z.ZulageID == ZulageID); }
        }
    }
}
