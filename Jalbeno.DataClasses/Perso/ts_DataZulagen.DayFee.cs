using System;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZulagen
    {
        private bool m_dayFeeRead;
        private bool m_isDayFeeMultiplier;
        private double m_multiplier;

        /// <summary>The bonus is paid as its value times Multiplier times the day fee (Zulagen.IsDayFeeMultiplier, read on first use).</summary>
        public bool IsDayFeeMultiplier
        {
            get { ReadDayFee(); return m_isDayFeeMultiplier; }
        }

        /// <summary>The factor on the day fee (Zulagen.Multiplier).</summary>
        public double Multiplier
        {
            get { ReadDayFee(); return m_multiplier; }
        }

        private void ReadDayFee()
        {
            if (m_dayFeeRead)
                return;
            m_dayFeeRead = true;
            foreach (var row in Connection.Load("SELECT IsDayFeeMultiplier, Multiplier FROM Zulagen WHERE ZulageID = @p0", r => Tuple.Create(r.GetBoolean(0), Convert.ToDouble(r.GetValue(1))), ZulageID))
            {
                m_isDayFeeMultiplier = row.Item1;
                m_multiplier = row.Item2;
            }
        }
    }
}
