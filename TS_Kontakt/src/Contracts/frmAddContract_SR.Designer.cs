namespace Jalbeno.Kontakt.Contracts {
    using System;

    /// <summary>Strongly typed access to the resources of frmAddContract_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmAddContract_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmAddContract_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Contracts.frmAddContract_SR", typeof(frmAddContract_SR).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ContraactStateMissing_Message {
            get {
                return ResourceManager.GetString("ContraactStateMissing_Message", resourceCulture);
            }
        }

        internal static string ContractsAlreadyExists_Message {
            get {
                return ResourceManager.GetString("ContractsAlreadyExists_Message", resourceCulture);
            }
        }

        internal static string ContractTypeMissing_Message {
            get {
                return ResourceManager.GetString("ContractTypeMissing_Message", resourceCulture);
            }
        }

        internal static string OwnerMissing_Message {
            get {
                return ResourceManager.GetString("OwnerMissing_Message", resourceCulture);
            }
        }

        internal static string PersonMissing_Message {
            get {
                return ResourceManager.GetString("PersonMissing_Message", resourceCulture);
            }
        }

        internal static string ProductionMissing_Message {
            get {
                return ResourceManager.GetString("ProductionMissing_Message", resourceCulture);
            }
        }

        internal static string RoleMissing_Message {
            get {
                return ResourceManager.GetString("RoleMissing_Message", resourceCulture);
            }
        }

        internal static string StartDayMissing_Message {
            get {
                return ResourceManager.GetString("StartDayMissing_Message", resourceCulture);
            }
        }

        internal static string UnknownErrorOnSaveContract_Message {
            get {
                return ResourceManager.GetString("UnknownErrorOnSaveContract_Message", resourceCulture);
            }
        }

        internal static string VoicePitchMissing_Message {
            get {
                return ResourceManager.GetString("VoicePitchMissing_Message", resourceCulture);
            }
        }

        internal static string WorkCelllMissing_Message {
            get {
                return ResourceManager.GetString("WorkCelllMissing_Message", resourceCulture);
            }
        }
    }
}
