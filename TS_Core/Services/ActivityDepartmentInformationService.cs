using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Core.Services
{
    /// <summary>
    /// The IActivityDepartmentInformationService the start registers: an activity counts one service for the staff of a
    /// department, none where the department hides it (its row of AuffDienstplanArten); the counts are kept until ResetData.
    /// </summary>
    public class ActivityDepartmentInformationService : IActivityDepartmentInformationService
    {
        private readonly Dictionary<KeyValuePair<int, int>, double> m_shiftCounts = new Dictionary<KeyValuePair<int, int>, double>();

        public void ResetData()
        {
            lock (m_shiftCounts)
                m_shiftCounts.Clear();
        }

        public double GetShiftCount(ts_DataAuff activity, ts_DataDienstplanArten department)
        {
            var key = new KeyValuePair<int, int>(activity.AuffNr, department.DienstplanArtenID);
            lock (m_shiftCounts)
            {
                double count;
                if (!m_shiftCounts.TryGetValue(key, out count))
                {
                    ts_DataAuffDienstplanArten details = activity.DepartmentDetails.FirstOrDefault(d => d.DepartmentId == department.DienstplanArtenID);
                    count = details != null && details.IsNotVisible ? 0 : 1;
                    m_shiftCounts[key] = count;
                }
                return count;
            }
        }
    }
}
