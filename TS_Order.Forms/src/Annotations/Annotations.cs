using System;

namespace Jalbeno.Order.Forms.Annotations
{
	/// <summary>
	/// Specify what is considered used implicitly when marked
	/// with <see cref="MemberUseKindFlags.Access"/> or <see cref="MemberUseKindFlags.Assign"/>: fields, properties or types
	/// </summary>
	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Combines access, assignment and fixed-signature instantiation; value 7.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
		/// <summary>Only entity marked with attribute considered used</summary>
		Access = 1,
		/// <summary>Indicates implicit assignment to a member</summary>
		Assign = 2,
		/// <summary>
		/// Indicates implicit instantiation of a type with fixed constructor signature. That means any unused constructor
		/// parameters won't be reported as such
		/// </summary>
		InstantiatedWithFixedConstructorSignature = 4,
		/// <summary>Indicates implicit instantiation of a type</summary>
		InstantiatedNoFixedConstructorSignature = 8
	}

	/// <summary>
	/// Specify what is considered to be used implicitly when marked
	/// with <see cref="MemberUseKindFlags.Access"/> or <see cref="MemberUseKindFlags.Assign"/>: members of entitiy marked with an attribute
	/// </summary>
	[Flags]
	public enum ImplicitUseTargetFlags
	{
		/// <summary>
		/// Without an explicit target only the marked entity counts as used, not its members.
		/// </summary>
		Default = Itself,
		Itself = 1,
		/// <summary>Members of entity marked with attribute</summary>
		Members = 2,
		/// <summary>Entity marked with attribute and all its members</summary>
		WithMembers = Itself | Members
	}
}
