namespace Jalbeno.Kontakt.Vertraege {
    using System;

    /// <summary>Strongly typed access to the resources of ctrlVertragsListe_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ctrlVertragsListe_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctrlVertragsListe_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Vertraege.ctrlVertragsListe_SR", typeof(ctrlVertragsListe_SR).Assembly);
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

        internal static string Column_Area_Caption {
            get {
                return ResourceManager.GetString("Column_Area_Caption", resourceCulture);
            }
        }

        internal static string Column_ContractDescription_Caption {
            get {
                return ResourceManager.GetString("Column_ContractDescription_Caption", resourceCulture);
            }
        }

        internal static string Column_ContractNo_Caption {
            get {
                return ResourceManager.GetString("Column_ContractNo_Caption", resourceCulture);
            }
        }

        internal static string Column_ContractState_Caption {
            get {
                return ResourceManager.GetString("Column_ContractState_Caption", resourceCulture);
            }
        }

        internal static string Column_ContractType_Caption {
            get {
                return ResourceManager.GetString("Column_ContractType_Caption", resourceCulture);
            }
        }

        internal static string Column_Information_Caption {
            get {
                return ResourceManager.GetString("Column_Information_Caption", resourceCulture);
            }
        }

        internal static string Column_Period_Caption {
            get {
                return ResourceManager.GetString("Column_Period_Caption", resourceCulture);
            }
        }

        internal static string Column_Person_Caption {
            get {
                return ResourceManager.GetString("Column_Person_Caption", resourceCulture);
            }
        }

        internal static string Column_Storniert_Caption {
            get {
                return ResourceManager.GetString("Column_Storniert_Caption", resourceCulture);
            }
        }

        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }

        internal static string Error_StartAfterEnd {
            get {
                return ResourceManager.GetString("Error_StartAfterEnd", resourceCulture);
            }
        }
    }
}
