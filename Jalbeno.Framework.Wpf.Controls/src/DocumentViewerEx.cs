using System.Windows.Controls;

namespace Jalbeno.Framework.Wpf.Controls
{
    /// <summary>
    /// The document viewer of XpsDocumentView, handed to its host as InternalDocumentViewer; it
    /// keeps the look of the WPF DocumentViewer.
    /// </summary>
    public class DocumentViewerEx : DocumentViewer
    {
    }
}
