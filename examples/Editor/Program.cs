// Example: a RadRichTextBoxEx as a page holds it, its Html set from the HTML file named by the
// first argument, the second argument typed into its editor, and its Html printed.
#region Using directives

using System;
using System.IO;
using SilverlightApplication1;

#endregion

namespace Editor
{
    static class Program
    {
        static void Main(string[] args)
        {
            RadRichTextBoxEx editor = new RadRichTextBoxEx();
            Plugin.Load(editor);
            editor.Html = File.ReadAllText(args[0]);
            editor.RichTextBox.Insert(args[1]);
            Console.WriteLine(editor.Html);
        }
    }
}
