namespace Jalbeno.Kontakt.Contracts {
    using System;

    /// <summary>Strongly typed access to the resources of ContractDetailsView_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ContractDetailsView_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ContractDetailsView_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Contracts.ContractDetailsView_SR", typeof(ContractDetailsView_SR).Assembly);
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

        internal static string CreationAndModificationInfo_Format {
            get {
                return ResourceManager.GetString("CreationAndModificationInfo_Format", resourceCulture);
            }
        }

        internal static string DialogCaption {
            get {
                return ResourceManager.GetString("DialogCaption", resourceCulture);
            }
        }

        internal static string SaveChangesQuestion {
            get {
                return ResourceManager.GetString("SaveChangesQuestion", resourceCulture);
            }
        }

        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        internal static string UnknownErrorWhenSavingContact_Message {
            get {
                return ResourceManager.GetString("UnknownErrorWhenSavingContact_Message", resourceCulture);
            }
        }
    }
}
