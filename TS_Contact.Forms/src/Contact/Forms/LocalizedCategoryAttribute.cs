/*
 * Hands the given value and this assembly's ResourceManager to its Jalbeno.Framework base class.
 */
using Jalbeno.Contact.Forms.Properties;
using Jalbeno.Framework;

namespace Jalbeno.Contact.Forms
{
    public class LocalizedCategoryAttribute : LocalizedCategoryAttributeBase
    {
        public LocalizedCategoryAttribute(string value) : base(value, Resources.ResourceManager) { }
    }
}
