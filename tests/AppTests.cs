/*
 * Each test runs the whole start-up through Plugin.Run. The first checks the printed element tree.
 * The second queues a throwing action on the dispatcher and checks that the error is handled and
 * reported as one script on standard error.
 */
#region Using directives

using System;
using System.IO;
using System.Windows;
using Xunit;

#endregion

// The plug-in, its dispatcher and standard error are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SilverlightApplication1.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartShowsMainPageWithItsGridAndTextBox()
        {
            StringWriter output = new StringWriter();
            Plugin.Run(output);
            Assert.Equal("MainPage\n  Grid LayoutRoot\n    TextBox textBox1\n", output.ToString());
        }

        [Fact]
        public void UnhandledErrorIsHandledAndReportedOnceToTheBrowser()
        {
            StringWriter browser = new StringWriter();
            Console.SetError(browser);
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a\\b \"c\"\r\nd"));
            // Run throws if the error is left unhandled.
            Plugin.Run(TextWriter.Null);
            string script = Assert.Single(browser.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
            // The message must arrive with its backslash doubled, its double quotes turned to
            // single quotes and its CRLF written as \n, followed by text beginning "   at ".
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a\\\\b 'c'\\nd   at ", script);
            Assert.EndsWith("\");", script);
        }
    }
}
