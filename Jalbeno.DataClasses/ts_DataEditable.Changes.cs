using System;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses
{
    public abstract partial class ts_DataEditable
    {
        /// <summary>Whether the row was changed since it was read or saved (as <see cref="IsDirty"/>).</summary>
        public bool IsModified
        {
            get { return IsDirty; }
        }

        /// <summary>Takes the current values as the stored ones.</summary>
        public void AcceptChanges()
        {
            MarkSaved();
        }

        /// <summary>Puts back the values the row was read or saved with (a new row those it was marked untouched with, see <see cref="IsDirty"/>); a new row never marked keeps its values.</summary>
        public virtual void RejectChanges()
        {
            if (m_savedValues != null)
            {
                SetValues(m_savedValues);
                MarkSaved();
            }
        }

        /// <summary>Takes over the values of the <see cref="Columns"/>, in their order (for <see cref="RejectChanges"/>).</summary>
        protected virtual void SetValues(object[] values)
        {
            throw new NotSupportedException(GetType().Name + " cannot put back its values.");
        }
    }
}
