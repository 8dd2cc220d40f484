namespace Jalbeno.Kontakt.Contracts {
    using System;

    /// <summary>Strongly typed access to the resources of frmAddContractDateConfirmation_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmAddContractDateConfirmation_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmAddContractDateConfirmation_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Contracts.frmAddContractDateConfirmation_SR", typeof(frmAddContractDateConfirmation_SR).Assembly);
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

        internal static string Canceled {
            get {
                return ResourceManager.GetString("Canceled", resourceCulture);
            }
        }

        internal static string frmContractConfirmation_DeleteAttachmentQuestionFormat {
            get {
                return ResourceManager.GetString("frmContractConfirmation_DeleteAttachmentQuestionFormat", resourceCulture);
            }
        }

        internal static string Performance {
            get {
                return ResourceManager.GetString("Performance", resourceCulture);
            }
        }

        internal static string Rehearsal {
            get {
                return ResourceManager.GetString("Rehearsal", resourceCulture);
            }
        }
    }
}
