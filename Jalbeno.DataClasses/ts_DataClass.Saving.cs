using System;

namespace Jalbeno.DataClasses
{
    public abstract partial class ts_DataClass
    {
        /// <summary>Writes the row; false with the database's message when it refuses. Rows of classes that are not written back throw.</summary>
        public virtual bool Save(out string message)
        {
            throw new NotSupportedException(GetType().Name + " is not written back.");
        }

        /// <summary>Deletes the row; false when it is not stored. Rows of classes that are not deleted throw.</summary>
        public virtual bool Delete()
        {
            throw new NotSupportedException(GetType().Name + " is not deleted.");
        }
    }
}
