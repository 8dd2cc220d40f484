using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the TBZ account: the accounts whose days count besides the days with working time.</summary>
    public class TBZSettings
    {
        public TBZSettings()
        {
            Accounts = new List<AccountCountSettings>();
        }

        public List<AccountCountSettings> Accounts { get; set; }
    }
}
