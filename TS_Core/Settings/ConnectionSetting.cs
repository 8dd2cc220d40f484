using System.Runtime.Serialization;

namespace Jalbeno.Core.Settings
{
    /// <summary>What a user last chose for a connection profile.</summary>
    [DataContract(Namespace = "")]
    public class ConnectionSetting
    {
        [DataMember]
        public string SqlUsername { get; set; }

        [DataMember]
        public bool UseIntegratedSecurity { get; set; }
    }
}
