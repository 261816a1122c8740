// Stand-in for the Silverlight runtime: only the members that src/ and its XAML use.
#region Using directives

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using System.Xml.Linq;

#endregion

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        internal void OnStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal bool OnUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }

        /// <summary>
        /// Builds the tree of the .xaml that the address names, embedded in the assembly.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string name = resourceLocator.OriginalString.Split("component/")[1];
            using (IO.Stream stream = component.GetType().Assembly.GetManifestResourceStream(name))
            {
                Build(component, component, XElement.Load(stream));
            }
        }

        static void Build(object component, object element, XElement xaml)
        {
            // Only Name and event attributes are applied, and any other attribute is skipped,
            // unlike Silverlight, which sets attributes as properties.
            foreach (XAttribute attribute in xaml.Attributes())
            {
                EventInfo handled = element.GetType().GetEvent(attribute.Name.LocalName);
                if (attribute.Name.LocalName == "Name")
                {
                    ((FrameworkElement)element).Name = attribute.Value;
                }
                else if (handled != null)
                {
                    handled.AddEventHandler(element, Delegate.CreateDelegate(handled.EventHandlerType, component, attribute.Value));
                }
            }
            // Property elements such as Application.Resources are passed over.
            foreach (XElement child in xaml.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                string clrNamespace = child.Name.NamespaceName == "http://schemas.telerik.com/2008/xaml/presentation" ? "Telerik.Windows.Controls." : "System.Windows.Controls.";
                FrameworkElement created = (FrameworkElement)Activator.CreateInstance(typeof(Application).Assembly.GetType(clrNamespace + child.Name.LocalName));
                ((FrameworkElement)element).Children.Add(created);
                Build(component, created, child);
            }
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public class PropertyMetadata
    {
        internal readonly object DefaultValue;
        internal readonly PropertyChangedCallback Callback;

        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            Callback = propertyChangedCallback;
        }
    }

    public class DependencyProperty
    {
        internal PropertyMetadata Metadata;

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            return new DependencyProperty { Metadata = typeMetadata };
        }
    }

    public class DependencyPropertyChangedEventArgs
    {
        public object NewValue { get; internal set; }
    }

    public class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public object GetValue(DependencyProperty dp)
        {
            return values.TryGetValue(dp, out object value) ? value : dp.Metadata.DefaultValue;
        }

        /// <summary>
        /// Calls the property's changed callback only when the value changes.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            object oldValue = GetValue(dp);
            values[dp] = value;
            if (!Equals(oldValue, value))
            {
                // The arguments carry only NewValue, unlike Silverlight, which also gives OldValue
                // and Property.
                dp.Metadata.Callback(this, new DependencyPropertyChangedEventArgs { NewValue = value });
            }
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class FrameworkElement : DependencyObject
    {
        internal readonly List<FrameworkElement> Children = new List<FrameworkElement>();

        public string Name { get; set; }

        public event EventHandler<RoutedEventArgs> Loaded;

        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }

        public object FindName(string name)
        {
            foreach (FrameworkElement child in Children)
            {
                object found = child.Name == name ? child : child.FindName(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal readonly Collections.Generic.Queue<Action> Queue = new Collections.Generic.Queue<Action>();

        /// <summary>
        /// The action is only queued here and runs when Plugin.Load drains the queue, unlike
        /// Silverlight, which runs it on the UI thread and returns a DispatcherOperation.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            Queue.Enqueue(a);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
    }

    public class Grid : FrameworkElement
    {
    }

    public class TextBox : FrameworkElement
    {
    }
}

namespace System.Windows.Browser
{
    /// <summary>
    /// The browser is not rebuilt: the script handed to Eval is written to standard error.
    /// </summary>
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
