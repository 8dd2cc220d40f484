using System;

namespace Jalbeno.Framework.Annotations
{
    /// <summary>What a <see cref="UsedImplicitlyAttribute"/> marks as used: the entity, its members or both.</summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members
    }
}
