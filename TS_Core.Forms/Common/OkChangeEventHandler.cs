/*
 * Declares the handler type that receives an OkChangeEventArgs and returns nothing.
 */
namespace Jalbeno.Core.Forms
{
    public delegate void OkChangeEventHandler(OkChangeEventArgs args);
}
