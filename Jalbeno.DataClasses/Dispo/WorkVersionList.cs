using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The versions of a work: each belongs to the work; a version removed from the list is deleted from the database.</summary>
    public class WorkVersionList : Collection<ts_DataWorkVersion>
    {
        private readonly ts_DataWork m_work;

        public WorkVersionList(ts_DataWork work, IEnumerable<ts_DataWorkVersion> versions)
        {
            m_work = work;
            foreach (ts_DataWorkVersion version in versions)
            {
                Add(version);
            }
        }

        protected override void InsertItem(int index, ts_DataWorkVersion item)
        {
            item.AttachWork(m_work);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Delete();
            base.RemoveItem(index);
        }
    }
}
