// Stand-in for the Syncfusion.Xamarin.SfPdfViewer package (namespace Syncfusion.SfPdfViewer.XForms),
// which needs a paid licence and is not used here. Drawing a PDF is a renderer's work; this
// stand-in draws nothing and keeps the bytes of the document it is given.
using System;
using System.IO;
using Xamarin.Forms;

namespace Syncfusion.SfPdfViewer.XForms
{
    public enum AnnotationMode
    {
        None,
        Highlight,
        Underline,
        StrikeThrough,
        Ink
    }

    public class DocumentSaveInitiatedEventArgs : EventArgs
    {
        public Stream SaveStream { get; set; }
    }

    public class SfPdfViewer : ContentView
    {
        public bool AllowHyperlinkNavigation { get; set; } = true;

        public AnnotationMode AnnotationMode { get; set; }

        public bool BookmarkNavigationEnabled { get; set; } = true;

        public byte[] Document { get; private set; }

        public void LoadDocument(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                Document = copy.ToArray();
            }
        }
    }
}
