using System;

namespace Jalbeno.Core
{
    /// <summary>The registration of views, now part of IRegistrar (the registrar implements both).</summary>
    [Obsolete("Use IRegistrar.RegisterView.")]
    public interface IViewRegistrar
    {
        ICommandRegistrar RegisterView(ViewConfiguration view);
    }
}
