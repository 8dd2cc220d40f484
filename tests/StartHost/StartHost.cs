/*
 * Empty entry point that gives the test host assembly a Main.
 */
namespace Jalbeno.Tests.StartHost
{
    internal static class StartHost
    {
        private static void Main()
        {
        }
    }
}
