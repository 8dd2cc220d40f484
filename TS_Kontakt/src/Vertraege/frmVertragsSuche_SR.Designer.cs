namespace Jalbeno.Kontakt.Vertraege {
    using System;

    /// <summary>Strongly typed access to the resources of frmVertragsSuche_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class frmVertragsSuche_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmVertragsSuche_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Vertraege.frmVertragsSuche_SR", typeof(frmVertragsSuche_SR).Assembly);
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

        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }

        internal static string PrintContractDialog_Title {
            get {
                return ResourceManager.GetString("PrintContractDialog_Title", resourceCulture);
            }
        }

        internal static string PrintContractsDialog_Caption {
            get {
                return ResourceManager.GetString("PrintContractsDialog_Caption", resourceCulture);
            }
        }

        internal static string PrintedFileName {
            get {
                return ResourceManager.GetString("PrintedFileName", resourceCulture);
            }
        }
    }
}
