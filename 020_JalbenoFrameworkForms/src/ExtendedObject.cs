using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Wraps an object for a list control, which shows it through ToStringDelegate when one is set.</summary>
    public class ExtendedObject<T>
    {
        public ExtendedObject(T wrappedObject)
        {
            WrappedObject = wrappedObject;
        }

        public T WrappedObject { get; private set; }

        public Func<T, string> ToStringDelegate { get; set; }

        /// <summary>Actions that belong to the wrapped object, by name.</summary>
        public Dictionary<string, Action> Actions { get; set; }

        public override string ToString()
        {
            if (ToStringDelegate != null)
                return ToStringDelegate(WrappedObject);
            return WrappedObject == null ? string.Empty : WrappedObject.ToString();
        }
    }
}
