/*
 * Declares an empty internal class whose constructor does nothing.
 */
namespace Jalbeno.Framework
{
    internal class LookupEditUiTypeEditor
    {
        public LookupEditUiTypeEditor()
        {
        }
    }
}
