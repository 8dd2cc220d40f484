using System;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Export.Forms {
	/// <summary>
	/// Defines the Export Page and its associated order index.
	/// If the page's type is known ahead of time, the constructor should be used in place of the TypeName overload.
	/// </summary>
	[MeansImplicitUse]
	[BaseTypeRequired(typeof(IActivityExport))]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class ExportPageAttribute : Attribute {
		/// <summary>
		/// Both constructors fill this, so PageType never throws on an unset field.
		/// </summary>
		private readonly Lazy<Type> m_lazyPageType;
		private readonly string m_pageTypeName;

		public ExportPageAttribute([NotNull] Type pageType, int orderIndex = 0) {
			Requires.NotNull(pageType, "pageType");
			m_lazyPageType = new Lazy<Type>(() => pageType);
			// Fills PageTypeName in both overloads so callers can match pages by name without
			// resolving the type.
			m_pageTypeName = pageType.AssemblyQualifiedName;
			OrderIndex = orderIndex;
		}

		public ExportPageAttribute([NotNull] string pageTypeName, int orderIndex = 0) {
			Requires.NotNullOrEmpty(pageTypeName, "pageTypeName");
			// Type.GetType runs only on first PageType read; it returns null when the name cannot
			// be resolved, and Lazy caches that null, so later reads never retry.
			m_lazyPageType = new Lazy<Type>(() => Type.GetType(pageTypeName));
			m_pageTypeName = pageTypeName;
			OrderIndex = orderIndex;
		}

		public string PageTypeName {
			get { return m_pageTypeName; }
		}

		public Type PageType {
			get { return m_lazyPageType.Value; }
		}

		public int OrderIndex { get; private set; }
	}
}
