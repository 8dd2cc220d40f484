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

        /// <summary>The text of the wrapped object (for lookups showing the member DisplayValue).</summary>
        public string DisplayValue
        {
            get { return ToString(); }
        }

        /// <summary>Runs the action of the name; an object without it does nothing.</summary>
        public void RunAction(string name)
        {
            Action action;
            if (Actions != null && Actions.TryGetValue(name, out action))
                action();
        }

        public override string ToString()
        {
            if (ToStringDelegate != null)
                return ToStringDelegate(WrappedObject);
            if (WrappedObject is Enum)
                return ((Enum)(object)WrappedObject).ConvertToString();
            return WrappedObject == null ? string.Empty : WrappedObject.ToString();
        }
    }
}
