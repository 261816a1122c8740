/*
 * Wraps a rich text box and exposes its content as a bindable Html string, keeping the two in sync
 * in both directions. Setting Html imports the markup as a new document, copies layout settings
 * from the document it replaces and moves the structure-change subscription onto it. Edits in the
 * box raise StructureChangeCompleted, which exports the document back to HTML and writes Html
 * while a static flag stops HtmlChanged from importing it again. The first document only gets its
 * subscription when the Loaded handler runs.
 */
#region Using directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.FormatProviders.Html;
using Telerik.Windows.Documents.FormatProviders;
using System.IO;

#endregion

namespace SilverlightApplication1
{
    public partial class RadRichTextBoxEx : UserControl
    {
        /// <summary>
        /// Defaults to an empty string; HtmlChanged runs on every value change, including the ones
        /// written by Document_StructureChangeCompleted.
        /// </summary>
        public static DependencyProperty HtmlProperty = DependencyProperty.Register("Html", typeof(string), typeof(RadRichTextBoxEx), new PropertyMetadata("", HtmlChanged));

        public RadRichTextBoxEx()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the initial document to flowing layout with no page view margin and attaches
            // the edit handler; later documents inherit these settings through SetupNewDocument.
            this.radRichTextBox.Document.LayoutMode = DocumentLayoutModes.Flow;
            this.radRichTextBox.Document.PageViewMargin = new Telerik.Windows.Documents.Model.SizeF(0, 0);
            this.radRichTextBox.Document.SectionDefaultPageMargin = new Telerik.Windows.Documents.Layout.Padding(2, 2, 2, 2);
            this.radRichTextBox.Document.ParagraphDefaultSpacingAfter = 0;
            this.radRichTextBox.Document.StructureChangeCompleted += new EventHandler(Document_StructureChangeCompleted);
        }

        public string Html
        {
            set { SetValue(HtmlProperty, value); }
            get { return (string)GetValue(HtmlProperty); }
        }

        /// <summary>
        /// Moves the subscription from the old document to the new one, so only the displayed
        /// document pushes edits back into Html.
        /// </summary>
        private static void SetupNewDocument(RadRichTextBoxEx control, RadDocument oldDocument, RadDocument newDocument)
        {
            newDocument.PageViewMargin = oldDocument.PageViewMargin;
            newDocument.LayoutMode = oldDocument.LayoutMode;
            newDocument.DefaultPageLayoutSettings.Height = oldDocument.DefaultPageLayoutSettings.Height;
            newDocument.DefaultPageLayoutSettings.Width = oldDocument.DefaultPageLayoutSettings.Width;
            newDocument.SectionDefaultPageMargin = oldDocument.SectionDefaultPageMargin;
            newDocument.ParagraphDefaultSpacingBefore = oldDocument.ParagraphDefaultSpacingBefore;
            newDocument.ParagraphDefaultSpacingAfter = oldDocument.ParagraphDefaultSpacingAfter;
            oldDocument.StructureChangeCompleted -= control.Document_StructureChangeCompleted;
            newDocument.StructureChangeCompleted += control.Document_StructureChangeCompleted;
        }

        /// <summary>
        /// Static, so it is shared by every instance of the control; it is true only while
        /// Document_StructureChangeCompleted is writing Html.
        /// </summary>
        static bool changeInitiatedFromRtb = false;

        private static void HtmlChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // A value produced by exporting the box's own document is not imported again, because
            // that would replace the document being edited and raise another round of updates.
            if (!changeInitiatedFromRtb)
            {
                RadRichTextBoxEx control = (RadRichTextBoxEx)sender;

                RadDocument oldDocument = control.radRichTextBox.Document;
                RadDocument newDocument = GetDocumentFromHtml((string)e.NewValue);
                newDocument.LayoutMode = DocumentLayoutModes.Flow;

                control.radRichTextBox.Document = newDocument;
                SetupNewDocument(control, oldDocument, newDocument);

                // Measures the document at a fixed 1000 by 1000 size, then refreshes the document
                // layout and the editor layout.
                newDocument.Measure(new Telerik.Windows.Documents.Model.SizeF(1000, 1000));
                newDocument.UpdateLayout();
                control.radRichTextBox.UpdateEditorLayout();
            }
        }

        static string GetHtmlFromDocument(RadDocument document)
        {
            IDocumentFormatProvider provider = new HtmlFormatProvider();
            string result;
            using (MemoryStream ms = new MemoryStream())
            {
                provider.Export(document, ms);
                // Rewinds the stream after the export so the reader starts at the first byte
                // instead of at the end.
                ms.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr = new StreamReader(ms))
                {
                    result = sr.ReadToEnd();
                }
            }
            return result;
        }

        static RadDocument GetDocumentFromHtml(string html)
        {
            IDocumentFormatProvider provider = new HtmlFormatProvider();
            using (MemoryStream ms = new MemoryStream())
            {
                StreamWriter sw = new StreamWriter(ms);
                sw.Write(html);
                sw.Flush();
                // Without the flush and the rewind, Import would start reading at the end of the
                // stream and find no content.
                ms.Seek(0, SeekOrigin.Begin);
                return provider.Import(ms);
            }
        }

        public RadRichTextBox RichTextBox
        {
            get
            {
                return this.radRichTextBox;
            }
        }

        /// <summary>
        /// The flag is cleared in finally, so an export that throws does not leave HtmlChanged
        /// ignoring every later value.
        /// </summary>
        void Document_StructureChangeCompleted(object sender, EventArgs e)
        {
            changeInitiatedFromRtb = true;
            try
            {
                this.SetValue(HtmlProperty, GetHtmlFromDocument(this.radRichTextBox.Document));
            }
            finally
            {
                changeInitiatedFromRtb = false;
            }
        }
    }
}
