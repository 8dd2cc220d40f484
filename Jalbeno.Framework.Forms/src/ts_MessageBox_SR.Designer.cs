namespace Jalbeno.Framework.Forms {
    using System;

    /// <summary>Strongly typed access to the resources of ts_MessageBox_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ts_MessageBox_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ts_MessageBox_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Framework.Forms.ts_MessageBox_SR", typeof(ts_MessageBox_SR).Assembly);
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

        internal static string AnErrorAccuredCaption {
            get {
                return ResourceManager.GetString("AnErrorAccuredCaption", resourceCulture);
            }
        }
    }
}
