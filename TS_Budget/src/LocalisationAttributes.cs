using System;
using System.Drawing.Design;
using Infralution.Localization;
using Jalbeno.Framework;

namespace Jalbeno.Budget
{
	/// <summary>
	/// Define a localized description attribute.  The description should be specified by a resource key.
	/// The key is looked up in the resource file and the corresponding localized value returned.
	/// </summary>
    public class LocalizedDescriptionAttribute : LocalizedDescriptionAttributeBase
	{
		/// <summary>
		/// Binds the key to this assembly's resource manager, so a key that is only defined in
		/// another assembly's resources will not be found here.
		/// </summary>
		public LocalizedDescriptionAttribute(string path)
            : base(path, Properties.Resources.ResourceManager) { }
	}

	/// <summary>
	/// Define a localized display name attribute.  The name should be specified by a resource key.
	/// The key is looked up in the resource file and the corresponding localized value returned.
	/// </summary>
    public class LocalizedDisplayNameAttribute : LocalizedDisplayNameAttributeBase
	{
        /// <summary>
        /// Takes a resource key rather than display text; the text shown in the editor comes from
        /// Properties.Resources.
        /// </summary>
        public LocalizedDisplayNameAttribute(string path) : base(path, Properties.Resources.ResourceManager) { }
	}

	/// <summary>
	/// Define a localized category attribute.  The category name should be specified by a resource key.
	/// The key is looked up in the resource file and the corresponding localized value returned.
	/// </summary>
    public class LocalizedCategoryAttribute : LocalizedCategoryAttributeBase
	{
        /// <summary>
        /// The value is a resource key, so properties that share a key are grouped under the same
        /// localized category.
        /// </summary>
        public LocalizedCategoryAttribute(string value)
            : base(value, Properties.Resources.ResourceManager) {}
	}
    #region Enum Converter

    /// <summary>
    /// Enum value texts come from this assembly's resources, so every enum shown through this
    /// converter needs matching resource entries.
    /// </summary>
    class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type t) : base(t, Properties.Resources.ResourceManager) { }
    }

    #endregion
}
