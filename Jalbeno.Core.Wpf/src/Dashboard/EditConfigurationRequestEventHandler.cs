/*
 * Declares the signature for handlers that receive a sender and an
 * EditConfigurationRequestEventArgs.
 */
namespace Jalbeno.Core.Wpf.Dashboard
{
    public delegate void EditConfigurationRequestEventHandler(object sender, EditConfigurationRequestEventArgs e);
}
