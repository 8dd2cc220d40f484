/*
 * Declares the handler type for events that pass ValidationErrorEventArgs.
 */
namespace Jalbeno.Framework
{
    public delegate void ValidationErrorEventHandler(object sender, ValidationErrorEventArgs e);
}
