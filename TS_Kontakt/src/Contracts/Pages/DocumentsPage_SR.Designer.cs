namespace Jalbeno.Kontakt.Contracts.Pages {
    using System;

    /// <summary>Strongly typed access to the resources of DocumentsPage_SR.resx.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DocumentsPage_SR {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal DocumentsPage_SR() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Jalbeno.Kontakt.Contracts.Pages.DocumentsPage_SR", typeof(DocumentsPage_SR).Assembly);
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

        internal static string CanNotDeleteDocumentMessage {
            get {
                return ResourceManager.GetString("CanNotDeleteDocumentMessage", resourceCulture);
            }
        }

        internal static string Column_CreatedBy_Caption {
            get {
                return ResourceManager.GetString("Column_CreatedBy_Caption", resourceCulture);
            }
        }

        internal static string Column_CreatedOn_Caption {
            get {
                return ResourceManager.GetString("Column_CreatedOn_Caption", resourceCulture);
            }
        }

        internal static string Column_DocumentNo_Caption {
            get {
                return ResourceManager.GetString("Column_DocumentNo_Caption", resourceCulture);
            }
        }

        internal static string Column_DocumentType_Caption {
            get {
                return ResourceManager.GetString("Column_DocumentType_Caption", resourceCulture);
            }
        }

        internal static string Column_Since_Caption {
            get {
                return ResourceManager.GetString("Column_Since_Caption", resourceCulture);
            }
        }

        internal static string Column_Subject_Caption {
            get {
                return ResourceManager.GetString("Column_Subject_Caption", resourceCulture);
            }
        }

        internal static string DeleteCaption {
            get {
                return ResourceManager.GetString("DeleteCaption", resourceCulture);
            }
        }

        internal static string DocumentsPage_Column_Status_Caption {
            get {
                return ResourceManager.GetString("DocumentsPage_Column_Status_Caption", resourceCulture);
            }
        }

        internal static string PageCaption {
            get {
                return ResourceManager.GetString("PageCaption", resourceCulture);
            }
        }

        internal static string ReallyDeleteDocumentMessage {
            get {
                return ResourceManager.GetString("ReallyDeleteDocumentMessage", resourceCulture);
            }
        }

        internal static string ChangeQuestion_Caption {
            get {
                return ResourceManager.GetString("ChangeQuestion_Caption", resourceCulture);
            }
        }

        internal static string ChangeQuestion_ParentDoc {
            get {
                return ResourceManager.GetString("ChangeQuestion_ParentDoc", resourceCulture);
            }
        }

        internal static string ChangeQuestion_NoParentDoc {
            get {
                return ResourceManager.GetString("ChangeQuestion_NoParentDoc", resourceCulture);
            }
        }

        internal static string ChangeQuestion_ValidityStatus {
            get {
                return ResourceManager.GetString("ChangeQuestion_ValidityStatus", resourceCulture);
            }
        }
    }
}
