using System;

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

        public override string ToString()
        {
            if (ToStringDelegate != null)
                return ToStringDelegate(WrappedObject);
            return WrappedObject == null ? string.Empty : WrappedObject.ToString();
        }
    }
}
