using System;

namespace Jalbeno.Framework.Annotations
{
    /// <summary>Which parts of a type marked <see cref="UsedImplicitlyAttribute"/> count as used.</summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = 1,
        Itself = Default,
        Members = 2,
        WithMembers = Itself | Members
    }
}
