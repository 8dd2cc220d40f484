using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZulagenDienstplan
    {
        /// <summary>The percentage the bonus is paid at; null when none is given.</summary>
        public double? Percentage { get; set; }

        internal int? SalaryLevelID { get; private set; }

        /// <summary>The salary level the bonus is paid by; null when none is given.</summary>
        public ts_DataSalaryLevel BonusSalaryLevel
        {
            get { return SalaryLevelID == null ? null : Connection.Load(ts_DataSalaryLevel.SelectSql + " WHERE t.SalaryLevelId = @p0", record => new ts_DataSalaryLevel(Connection, record), SalaryLevelID.Value).FirstOrDefault(); }
            set { SalaryLevelID = value == null ? (int?)null : value.SalaryLevelId; }
        }
    }
}
