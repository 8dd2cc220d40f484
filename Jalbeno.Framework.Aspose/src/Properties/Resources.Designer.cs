namespace Jalbeno.Framework.Aspose.Properties {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Nachschlagen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    // ReSharper disable once ClassNeverInstantiated.Global
    // ReSharper disable UnusedType.Global
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jalbeno.Framework.Aspose.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcennachschlagevorgänge, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        // ReSharper disable InconsistentNaming
        internal static string ExcelTools_PageNoFooter {
            get {
                return ResourceManager.GetString("ExcelTools_PageNoFooter", resourceCulture);
            }
        }
        
        internal static string ExcelTools_Sum {
            get {
                return ResourceManager.GetString("ExcelTools_Sum", resourceCulture);
            }
        }
        
        internal static string ExcelTools_VersionFooter {
            get {
                return ResourceManager.GetString("ExcelTools_VersionFooter", resourceCulture);
            }
        }
        
        internal static string RendererFactory_CheckAndAddColor_ToMuchColorsError {
            get {
                return ResourceManager.GetString("RendererFactory_CheckAndAddColor_ToMuchColorsError", resourceCulture);
            }
        }
        
        internal static string TsDocumentToAsposeCellsPdfExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToAsposeCellsPdfExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToAsposeCellsXpsExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToAsposeCellsXpsExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToAsposeWordsPdfExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToAsposeWordsPdfExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToAsposeWordsXpsExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToAsposeWordsXpsExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToDocExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToDocExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToDocmExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToDocmExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToDocxExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToDocxExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToDotExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToDotExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToDotmExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToDotmExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToDotxExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToDotxExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToOpenDocumentSpreadsheetExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToOpenDocumentSpreadsheetExporter_Description", resourceCulture);
            }
        }
    
        internal static string TsDocumentToOpenDocumentTextExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToOpenDocumentTextExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToRtfExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToRtfExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToWordPngExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToWordPngExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToXlsExporter_FormatDescription {
            get {
                return ResourceManager.GetString("TsDocumentToXlsExporter_FormatDescription", resourceCulture);
            }
        }
        
        internal static string TsDocumentToXlsmExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToXlsmExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToXlsxExporter_FormatDescription {
            get {
                return ResourceManager.GetString("TsDocumentToXlsxExporter_FormatDescription", resourceCulture);
            }
        }
        
        internal static string TsDocumentToXltExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToXltExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToXltmExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToXltmExporter_Description", resourceCulture);
            }
        }
        
        internal static string TsDocumentToXltxExporter_Description {
            get {
                return ResourceManager.GetString("TsDocumentToXltxExporter_Description", resourceCulture);
            }
        }
        
        internal static string WordTools_Of {
            get {
                return ResourceManager.GetString("WordTools_Of", resourceCulture);
            }
        }
        
        internal static string WordTools_Page {
            get {
                return ResourceManager.GetString("WordTools_Page", resourceCulture);
            }
        }
        
        internal static string WordTools_Version {
            get {
                return ResourceManager.GetString("WordTools_Version", resourceCulture);
            }
        }
        // ReSharper restore InconsistentNaming
    }
}
