// Stand-in for Telerik's RadRichTextBox and its document model: text by paragraphs, HTML in and out
// through HtmlAgilityPack, and no layout or drawing.
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using HtmlAgilityPack;
using Telerik.Windows.Documents.Layout;
using Telerik.Windows.Documents.Model;

#endregion

namespace Telerik.Windows.Controls
{
    public class RadRichTextBox : System.Windows.FrameworkElement
    {
        public RadDocument Document { get; set; } = new RadDocument();

        public void UpdateEditorLayout()
        {
        }

        /// <summary>
        /// Types text at the end of the document, as the user does; "\n" starts a new paragraph.
        /// </summary>
        public void Insert(string text)
        {
            string[] lines = text.Split('\n');
            Document.Paragraphs[Document.Paragraphs.Count - 1] += lines[0];
            Document.Paragraphs.AddRange(lines.Skip(1));
            Document.OnStructureChangeCompleted();
        }
    }
}

namespace Telerik.Windows.Documents.Model
{
    public enum DocumentLayoutModes
    {
        Paged,
        Flow
    }

    public record struct SizeF(float Width, float Height);

    public class PageLayoutSettings
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class RadDocument
    {
        /// <summary>
        /// The text of each paragraph; an empty document has one empty paragraph.
        /// </summary>
        public List<string> Paragraphs { get; set; } = new List<string> { "" };

        public DocumentLayoutModes LayoutMode { get; set; }
        public SizeF PageViewMargin { get; set; }
        public Padding SectionDefaultPageMargin { get; set; }
        public double ParagraphDefaultSpacingBefore { get; set; }
        public double ParagraphDefaultSpacingAfter { get; set; } = 12;
        public PageLayoutSettings DefaultPageLayoutSettings { get; } = new PageLayoutSettings();

        public event EventHandler StructureChangeCompleted;

        internal void OnStructureChangeCompleted()
        {
            StructureChangeCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void Measure(SizeF availableSize)
        {
        }

        public void UpdateLayout()
        {
        }
    }
}

namespace Telerik.Windows.Documents.Layout
{
    public record struct Padding(double Left, double Top, double Right, double Bottom);
}

namespace Telerik.Windows.Documents.FormatProviders
{
    public interface IDocumentFormatProvider
    {
        RadDocument Import(Stream input);
        void Export(RadDocument document, Stream output);
    }
}

namespace Telerik.Windows.Documents.FormatProviders.Html
{
    public class HtmlFormatProvider : IDocumentFormatProvider
    {
        /// <summary>
        /// Each p element is a paragraph; markup with none is one.
        /// </summary>
        public RadDocument Import(Stream input)
        {
            HtmlDocument html = new HtmlDocument();
            html.Load(input);
            IEnumerable<HtmlNode> paragraphs = html.DocumentNode.SelectNodes("//p") ?? (IEnumerable<HtmlNode>)new[] { html.DocumentNode };
            RadDocument document = new RadDocument();
            document.Paragraphs = paragraphs.Select(p => WebUtility.HtmlDecode(p.InnerText)).ToList();
            return document;
        }

        public void Export(RadDocument document, Stream output)
        {
            StreamWriter writer = new StreamWriter(output);
            writer.Write(string.Concat(document.Paragraphs.Select(p => "<p>" + WebUtility.HtmlEncode(p) + "</p>")));
            writer.Flush();
        }
    }
}
