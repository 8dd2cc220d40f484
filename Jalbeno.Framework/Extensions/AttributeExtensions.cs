using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Framework.Extensions
{
    /// <summary>Reads attributes of types and of the types of objects.</summary>
    public static class AttributeExtensions
    {
        /// <summary>The attributes of type T on the type, inherited ones included.</summary>
        public static IEnumerable<T> GetAttributes<T>(this Type type) where T : Attribute
        {
            return type.GetCustomAttributes(typeof(T), true).Cast<T>();
        }

        /// <summary>The attributes of type T on the object's type, inherited ones included.</summary>
        public static IEnumerable<T> GetAttributes<T>(this object obj) where T : Attribute
        {
            return obj.GetType().GetAttributes<T>();
        }
    }
}
