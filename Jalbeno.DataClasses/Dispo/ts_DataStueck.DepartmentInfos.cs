using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataStueck
    {
        private List<ts_DataProductionDepartmentInfo> m_departmentInfos;

        /// <summary>The notes of the departments on the production (all seasons; loaded on first use or by ts_DataStueck_C.LoadDepartmenInfos).</summary>
        public List<ts_DataProductionDepartmentInfo> DepartmentInfos
        {
            get { return m_departmentInfos ?? (m_departmentInfos = ts_DataProductionDepartmentInfo.Load(Connection, new[] { SNr })[SNr].ToList()); }
            internal set { m_departmentInfos = value; }
        }

        internal void SetParts(List<ts_DataStueckeTeil> parts)
        {
            m_parts = parts;
        }

        /// <summary>Forgets the loaded notes (after one is saved).</summary>
        public void ResetDepartmentInfos()
        {
            m_departmentInfos = null;
        }
    }

    public partial class ts_DataStueck_C
    {
        /// <summary>Loads the departments' notes of all the productions with one query.</summary>
        public void LoadDepartmenInfos()
        {
            if (Count == 0)
                return;
            ILookup<int, ts_DataProductionDepartmentInfo> infos = ts_DataProductionDepartmentInfo.Load(this[0].Connection, this.Select(p => p.SNr).Distinct());
            foreach (ts_DataStueck production in this)
                production.DepartmentInfos = infos[production.SNr].ToList();
        }

        /// <summary>Loads the parts of all the productions (each production's ProductionParts).</summary>
        public void LoadParts()
        {
            if (Count == 0)
                return;
            var parts = new ts_DataStueckeTeil_C(this[0].Connection, this);
            foreach (ts_DataStueck production in this)
                production.SetParts(parts.Where(t => t.ParentProductionId == production.SNr).ToList());
        }
    }
}
