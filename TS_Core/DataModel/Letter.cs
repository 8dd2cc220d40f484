using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.DataModel
{
    /// <summary>A letter: to whom, from whom, and its head, salutation and subject.</summary>
    public class Letter
    {
        public ts_DataPersonal AddresseeContact { get; set; }

        public ts_DataPersonal SenderContact { get; set; }

        public ZusatzDatenBrief LetterInfos { get; set; }
    }
}
