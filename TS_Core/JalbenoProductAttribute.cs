using System;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core
{
    /// <summary>Names the products a module belongs to; the module is initialized when one of them is licensed (the modules name it as Jalbeno.Core.JalbenoProduct).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class JalbenoProductAttribute : Attribute
    {
        public JalbenoProductAttribute(params JalbenoProduct[] products)
        {
            Products = products;
        }

        public JalbenoProduct[] Products { get; private set; }
    }
}
