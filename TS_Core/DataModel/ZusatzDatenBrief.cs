namespace Jalbeno.Core.DataModel
{
    /// <summary>What a letter adds to its addressee: the address head, the salutation and the subject.</summary>
    public class ZusatzDatenBrief
    {
        public ZusatzDatenBrief(string adressKopf, string briefAnrede)
        {
            AdressKopf = adressKopf;
            BriefAnrede = briefAnrede;
        }

        public string AdressKopf { get; private set; }

        public string BriefAnrede { get; private set; }

        public string Subject { get; set; }
    }
}
