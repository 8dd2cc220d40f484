using Unity.Extension;

namespace Jalbeno.Core.InversionOfControl.Unity
{
    /// <summary>
    /// Lets the container resolve Lazy&lt;T&gt;. Unity 5 builds Lazy&lt;T&gt; (and Func&lt;T&gt;) itself, so
    /// the extension adds no strategy; it stays so the bootstrapper's configuration reads as before.
    /// </summary>
    public class LazySupportExtension : UnityContainerExtension
    {
        protected override void Initialize()
        {
        }
    }
}
