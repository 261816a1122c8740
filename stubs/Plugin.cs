// Stand-in for Silverlight's browser plug-in, and the program's Main.
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

#endregion

public static class Plugin
{
    static Application application;

    public static void Main()
    {
        Run(Console.Out);
    }

    /// <summary>
    /// Creates the assembly's Application subclass, starts it, loads RootVisual and prints it.
    /// </summary>
    public static void Run(TextWriter output)
    {
        application = (Application)Activator.CreateInstance(typeof(Plugin).Assembly.GetTypes().First(t => t.IsSubclassOf(typeof(Application))));
        Guard(application.OnStartup);
        Load(application.RootVisual);
        Print(application.RootVisual, "", output);
    }

    /// <summary>
    /// Raises Loaded through the element's tree, then runs what the Dispatcher queued until
    /// nothing is left.
    /// </summary>
    public static void Load(FrameworkElement element)
    {
        RaiseLoaded(element);
        Queue<Action> queue = Deployment.Current.Dispatcher.Queue;
        while (queue.Count > 0)
        {
            Guard(queue.Dequeue());
        }
    }

    static void RaiseLoaded(FrameworkElement element)
    {
        Guard(element.OnLoaded);
        foreach (FrameworkElement child in element.Children)
        {
            RaiseLoaded(child);
        }
    }

    /// <summary>
    /// An exception goes to Application.UnhandledException; one left unhandled stops the plug-in.
    /// </summary>
    static void Guard(Action call)
    {
        try
        {
            call();
        }
        catch (Exception exception)
        {
            if (application == null || !application.OnUnhandledException(exception))
            {
                throw;
            }
        }
    }

    static void Print(FrameworkElement element, string indent, TextWriter output)
    {
        output.WriteLine(indent + element.GetType().Name + (element.Name == null ? "" : " " + element.Name));
        foreach (FrameworkElement child in element.Children)
        {
            Print(child, indent + "  ", output);
        }
    }
}
