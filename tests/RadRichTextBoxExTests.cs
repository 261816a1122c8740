/*
 * Each test loads an editor through Plugin.Load, which raises Loaded and drains the dispatcher
 * queue. They check the document settings the editor applies, the HTML round trip through Html,
 * and that typing reaches Html only for the document currently shown.
 */
#region Using directives

using Telerik.Windows.Documents.Model;
using Xunit;

#endregion

namespace SilverlightApplication1.Tests
{
    public class RadRichTextBoxExTests
    {
        static RadRichTextBoxEx LoadedEditor()
        {
            RadRichTextBoxEx editor = new RadRichTextBoxEx();
            Plugin.Load(editor);
            return editor;
        }

        [Fact]
        public void LoadedEditorIsEmptyAndInFlowLayout()
        {
            Assert.Equal("", new RadRichTextBoxEx().Html);
            RadDocument document = LoadedEditor().RichTextBox.Document;
            Assert.Equal(DocumentLayoutModes.Flow, document.LayoutMode);
            // The stub document defaults ParagraphDefaultSpacingAfter to 12, so 0 shows that the
            // loaded editor set it.
            Assert.Equal(0, document.ParagraphDefaultSpacingAfter);
        }

        [Fact]
        public void HtmlLoadsIntoNewDocumentAndTypingWritesItBack()
        {
            RadRichTextBoxEx editor = LoadedEditor();
            RadDocument first = editor.RichTextBox.Document;
            editor.Html = "<p>Hello</p><p>a &amp; b</p>";
            RadDocument loaded = editor.RichTextBox.Document;
            Assert.NotSame(first, loaded);
            Assert.Equal(new[] { "Hello", "a & b" }, loaded.Paragraphs);
            // A document built from Html must get the same page margin and zero spacing as the
            // first one, so setting Html has to reapply these settings to each new document.
            Assert.Equal(first.SectionDefaultPageMargin, loaded.SectionDefaultPageMargin);
            Assert.Equal(0, loaded.ParagraphDefaultSpacingAfter);
            editor.RichTextBox.Insert(" again");
            Assert.Equal("<p>Hello</p><p>a &amp; b again</p>", editor.Html);
            // Typing edits the document in place; only setting Html replaces it.
            Assert.Same(loaded, editor.RichTextBox.Document);
        }

        [Fact]
        public void HtmlSetAfterTypingLoadsAgainAndUnhooksTheReplacedDocument()
        {
            RadRichTextBoxEx editor = LoadedEditor();
            RadDocument first = editor.RichTextBox.Document;
            editor.RichTextBox.Insert("typed");
            editor.Html = "<p>new</p>";
            Assert.Equal(new[] { "new" }, editor.RichTextBox.Document.Paragraphs);
            // An edit of the replaced document no longer reaches Html.
            editor.RichTextBox.Document = first;
            editor.RichTextBox.Insert(" late");
            Assert.Equal("<p>new</p>", editor.Html);
        }
    }
}
