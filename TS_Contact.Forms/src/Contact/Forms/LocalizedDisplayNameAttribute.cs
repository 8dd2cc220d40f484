/*
 * Hands the given path and this assembly's ResourceManager to its Jalbeno.Framework base class
 * unchanged.
 */
using Jalbeno.Contact.Forms.Properties;
using Jalbeno.Framework;

namespace Jalbeno.Contact.Forms
{
    public class LocalizedDisplayNameAttribute : LocalizedDisplayNameAttributeBase
    {
        public LocalizedDisplayNameAttribute(string path) : base(path, Resources.ResourceManager) { }
    }
}
