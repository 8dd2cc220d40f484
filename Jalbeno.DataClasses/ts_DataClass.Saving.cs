using System;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses
{
    public abstract partial class ts_DataClass
    {
        /// <summary>The rights on a table under the names the contact pages compare them with.</summary>
        public static class ts_Permission
        {
            public const SQLRight pmKeine = SQLRight.None;
            public const SQLRight pmLesen = SQLRight.Read;
            public const SQLRight pmSchreiben = SQLRight.Write;
        }

        /// <summary>The rights on a row under the names the contact service compares them with.</summary>
        public static class DPermissionFlags
        {
            public const SQLRight None = SQLRight.None;
            public const SQLRight Read = SQLRight.Read;
            public const SQLRight Write = SQLRight.Write;
        }

        /// <summary>The basic data of the session (ts_evt.BasicCache).</summary>
        public static ts_BasicCache BasicCache
        {
            get { return ts_evt.BasicCache; }
        }

        /// <summary>The security state of the session (ts_evt.Security).</summary>
        public static ts_Security Security
        {
            get { return ts_evt.Security; }
        }

        /// <summary>The connection of the session (ts_evt.aktConnection).</summary>
        public static TsDBA aktConnection
        {
            get { return ts_evt.aktConnection; }
        }

        /// <summary>Saves the row; false with the database's message when it refuses. Rows that are only read cannot be saved.</summary>
        public virtual bool Save(out string message)
        {
            throw new NotSupportedException(GetType().Name + " rows are not saved.");
        }

        /// <summary>Saves the row; throws when the database refuses.</summary>
        public void Save()
        {
            string message;
            if (!Save(out message))
                throw new InvalidOperationException(message);
        }

        /// <summary>Deletes the row; false when it was not (or no longer) stored. Rows that are only read cannot be deleted.</summary>
        public virtual bool Delete()
        {
            throw new NotSupportedException(GetType().Name + " rows are not deleted.");
        }
    }
}
