using System.Drawing;
using System.Linq;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBuehne
    {
        /// <summary>Whether a stage is the theatre's main stage, another own stage, or a guest stage (tour).</summary>
        public enum ts_Gastspiel
        {
            No = 0,
            Hauptbuehne = 1,
            Gastspiel = 2
        }

        private object[] m_plan;

        /// <summary>The stage's kind and colours in the plan (read once).</summary>
        private object[] Plan
        {
            get
            {
                return m_plan ?? (m_plan = Connection.Load("SELECT t.Gastspiel, t.BackColor, t.ForeColor FROM Buehne t WHERE t.Nr = @p0",
                    record => new object[] { Field<int>(record, 0), Field<int>(record, 1), Field<int>(record, 2) }, Nr).FirstOrDefault() ?? new object[] { 0, 0, 0 });
            }
        }

        public ts_Gastspiel GastspielE
        {
            get { return IsTourPerformanceStage ? ts_Gastspiel.Gastspiel : (ts_Gastspiel)(int)Plan[0]; }
        }

        public BackAndForeColor Colors
        {
            get { return new BackAndForeColor((int)Plan[1] == 0 ? Color.Empty : Color.FromArgb((int)Plan[1]), (int)Plan[2] == 0 ? Color.Empty : Color.FromArgb((int)Plan[2])); }
        }

        /// <summary>The name shown for the stage.</summary>
        public string DisplayValue
        {
            get { return Name; }
        }
    }
}
