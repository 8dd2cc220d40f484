using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso.PersBedarf
{
    /// <summary>One row of the table CountDownArt: a kind of count-down (0 is the standard one, the others are a module's).</summary>
    public class ts_DataCountDownArt : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CountDownArtID, t.Bezeichung, t.LastModified, t.UserModified FROM CountDownArt t";

        internal ts_DataCountDownArt(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CountDownArtID = Field<int>(record, 0);
            Bezeichung = Field<string>(record, 1);
        }

        public override int Value
        {
            get { return CountDownArtID; }
        }

        public int CountDownArtID { get; private set; }

        public string Bezeichung { get; private set; }

        /// <summary>The standard kind (number 0).</summary>
        public static ts_DataCountDownArt Standard
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCountDownArt_C>(ts_BasicData.CountDownArt).FirstOrDefault(a => a.CountDownArtID == 0); }
        }

        public override string ToString()
        {
            return Bezeichung;
        }
    }
}
