using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;
using System.Windows.Threading;

namespace Jalbeno.Framework.Wpf.Controls
{
	/// <summary>
	/// Interaction logic for XpsDocumentView.xaml
	/// </summary>
    public partial class XpsDocumentView : UserControl
    {
        public XpsDocumentView()
        {
            this.InitializeComponent();
        }

        public void LoadXpsDocument(XpsDocument document)
        {
            // A null document is ignored and the viewer keeps whatever document it already shows.
            if (document == null) return;
            if (this.Dispatcher.CheckAccess())
            {
                documentViewer.Document = document.GetFixedDocumentSequence();
                return;
            }
            // The viewer belongs to this control's dispatcher thread, so its Document property
            // is set through that dispatcher; the caller waits until the dispatcher has run it.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() =>
                                                       {
                                                           documentViewer.Document = document.GetFixedDocumentSequence();
                                                       }));
        }

        /// <summary>
        /// Gives the host direct access to the inner viewer.
        /// </summary>
        public DocumentViewerEx InternalDocumentViewer { get { return this.documentViewer; } }
    }
}
