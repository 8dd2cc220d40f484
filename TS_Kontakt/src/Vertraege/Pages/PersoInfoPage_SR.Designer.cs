namespace Jalbeno.Kontakt.Vertraege.Pages {
    using System;

    /// <summary>Strongly typed access to the resources of PersoInfoPage_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PersoInfoPage_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PersoInfoPage_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Vertraege.Pages.PersoInfoPage_SR", typeof(PersoInfoPage_SR).Assembly);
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

        internal static string Column_Account_Caption {
            get {
                return ResourceManager.GetString("Column_Account_Caption", resourceCulture);
            }
        }

        internal static string Column_AccountType_Caption {
            get {
                return ResourceManager.GetString("Column_AccountType_Caption", resourceCulture);
            }
        }

        internal static string Column_From_Caption {
            get {
                return ResourceManager.GetString("Column_From_Caption", resourceCulture);
            }
        }

        internal static string Column_Manual_Caption {
            get {
                return ResourceManager.GetString("Column_Manual_Caption", resourceCulture);
            }
        }

        internal static string Column_Notes_Caption {
            get {
                return ResourceManager.GetString("Column_Notes_Caption", resourceCulture);
            }
        }

        internal static string Column_Period_Caption {
            get {
                return ResourceManager.GetString("Column_Period_Caption", resourceCulture);
            }
        }

        internal static string Column_To_Caption {
            get {
                return ResourceManager.GetString("Column_To_Caption", resourceCulture);
            }
        }

        internal static string Column_Value_Caption {
            get {
                return ResourceManager.GetString("Column_Value_Caption", resourceCulture);
            }
        }

        internal static string PageCaption {
            get {
                return ResourceManager.GetString("PageCaption", resourceCulture);
            }
        }
    }
}
