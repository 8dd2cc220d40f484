/*
 * Plain data holder carrying one settable string, Name.
 */
namespace Jalbeno.Orchester.Forms
{
    public class SumConfiguration
    {
        /// <summary>
        /// Null until assigned.
        /// </summary>
        public string Name { get; set; }
    }
}
