using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The departments of the duty roster the user may see, of a module; a node's name is the department's key.</summary>
    public class ctrlDepartmentTreeView : FilterTreeView
    {
        private ts_Module m_module;

        /// <summary>The checked departments; setting checks exactly the given departments.</summary>
        public IList<ts_DataDienstplanArten> Departments
        {
            get
            {
                List<ts_DataDienstplanArten> departments = CheckedNodes().Select(n => (ts_DataDienstplanArten)n.Tag).ToList();
                return departments.Count == 0 && !NoChecketItemsAsEmptyList ? null : departments;
            }
            set { ActiveNodeNames = value == null ? null : value.Select(d => d.DienstplanArtenID.ToString()).ToList(); }
        }

        /// <summary>All departments of the tree.</summary>
        public IList<ts_DataDienstplanArten> AllDepartments
        {
            get { return Nodes().Select(n => (ts_DataDienstplanArten)n.Tag).ToList(); }
        }

        /// <summary>Fills the tree with the user's departments of the module (all modules for none).</summary>
        public void Fill(ts_Module module)
        {
            m_module = module;
            Refill();
        }

        protected override void Fill()
        {
            foreach (ts_DataDienstplanArten department in ts_evt.BasicCache.DepartmentOfCurrentUser
                .Where(d => m_module == ts_Module.None || d.Gruppe == null || m_module.HasFlag(d.Gruppe.Modul)))
                AddNode(department.DienstplanArtenID.ToString(), department.Name, department);
        }
    }
}
