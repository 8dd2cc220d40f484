/*
 * Lists the qualifications as checkable nodes grouped under their category's name, limited to a
 * module's categories. Fill(module) stores the module and calls Refill; the overriding Fill reads
 * it and tags each node with its qualification, which Qualifications casts back.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>The qualifications under their categories, of a module's categories (all for none); a node's name is the qualification's key.</summary>
    public class ctrlQualificationTreeView : FilterTreeView
    {
        private ts_Module m_module;

        /// <summary>The checked qualifications; null for none checked (unless NoChecketItemsAsEmptyList).</summary>
        public IList<ts_DataQualification> Qualifications
        {
            get
            {
                List<ts_DataQualification> qualifications = CheckedNodes().Select(n => (ts_DataQualification)n.Tag).ToList();
                return qualifications.Count == 0 && !NoChecketItemsAsEmptyList ? null : qualifications;
            }
        }

        /// <summary>All qualifications of the tree.</summary>
        public IList<ts_DataQualification> AllQualifications
        {
            get { return Nodes().Select(n => (ts_DataQualification)n.Tag).ToList(); }
        }

        public void Fill(ts_Module module)
        {
            m_module = module;
            Refill();
        }

        protected override void Fill()
        {
            // Module None keeps every qualification, and so does a qualification without a
            // category; otherwise the category's module must be among the module's flags, e.g.
            // category module B passes for module A|B.
            foreach (ts_DataQualification qualification in new ts_DataQualification_C(ts_evt.aktConnection)
                .Where(q => m_module == ts_Module.None || q.QualificationCategory == null || m_module.HasFlag(q.QualificationCategory.Module)))
            {
                // Qualifications without a category go under a group named by the empty string.
                string group = qualification.QualificationCategory == null ? string.Empty : qualification.QualificationCategory.Name;
                AddNode(group, qualification.QualificationID.ToString(), qualification.Name, qualification);
            }
        }
    }
}
