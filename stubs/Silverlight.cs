// Stand-in for the Silverlight plug-in: the System.Windows members that the application and its XAML use,
// the XAML reader behind Application.LoadComponent, the page's text picture and the browser window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class DependencyObject
    {
    }

    public class FrameworkElement : DependencyObject
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();

        public object FindName(string name)
        {
            return this.Names.GetValueOrDefault(name);
        }

        internal virtual void Write(TextWriter page, string indent)
        {
            page.WriteLine(indent + this);
        }
    }

    public class DataTemplate
    {
        internal XElement Content;
        internal object Root;

        /// <summary>
        /// Unlike Silverlight's LoadContent, which takes no item and leaves bindings to the data
        /// context, this stub builds the template's content for one item and reads every {Binding}
        /// from that item at once.
        /// </summary>
        internal FrameworkElement LoadContent(object item)
        {
            return (FrameworkElement)new Xaml(this.Root, item).Build(this.Content, null);
        }
    }

    public class Style
    {
        public Type TargetType { get; set; }
        public List<Setter> Setters { get; } = new List<Setter>();
    }

    public class Setter
    {
        public string Property { get; set; }
        public object Value { get; set; }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public FrameworkElement RootVisual { get; set; }

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Unlike Silverlight, which finds the XAML at the component path among the assembly's
        /// packed resources, this stub keeps only the last segment of the URI and opens a manifest
        /// resource with that name.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string name = resourceLocator.OriginalString.Split('/').Last();
            Stream xaml = component.GetType().Assembly.GetManifestResourceStream(name);
            new Xaml(component, null).Build(XDocument.Load(xaml).Root, component);
        }

        // The plug-in's part: start the application, write its page, end it.
        public void Run(TextWriter page)
        {
            this.Guard(() => this.Startup?.Invoke(this, new StartupEventArgs()));
            this.Guard(() => this.RootVisual?.Write(page, ""));
            this.Guard(() => this.Exit?.Invoke(this, EventArgs.Empty));
        }

        internal void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                this.UnhandledException?.Invoke(this, e);
                if (!e.Handled)
                {
                    throw;
                }
            }
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    // Elements are objects; attributes and Owner.Property elements are properties or attached properties.
    internal class Xaml
    {
        private const string X = "http://schemas.microsoft.com/winfx/2006/xaml";
        internal readonly object Root;
        private readonly object item;

        internal Xaml(object root, object item)
        {
            this.Root = root;
            this.item = item;
        }

        internal object Build(XElement element, object target)
        {
            object o = target ?? Activator.CreateInstance(TypeOf(element.Name));
            foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == XName.Get("Name", X))
                {
                    ((FrameworkElement)this.Root).Names[attribute.Value] = o;
                }
                else if (attribute.Name.Namespace != X)
                {
                    PropertyInfo property = o.GetType().GetProperty(attribute.Name.LocalName);
                    property.SetValue(o, this.Value(attribute.Value, property.PropertyType, element));
                }
            }
            if (o is DataTemplate template)
            {
                template.Content = element.Elements().Single();
                template.Root = this.Root;
                return o;
            }
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 1)
                {
                    this.Add(o, new[] { "Content", "Children", "Items", "Setters" }.Select(o.GetType().GetProperty).First(p => p != null), child);
                    continue;
                }
                Type owner = TypeOf(child.Name.Namespace + name[0]);
                foreach (XElement value in child.Elements())
                {
                    if (owner.IsInstanceOfType(o))
                    {
                        this.Add(o, owner.GetProperty(name[1]), value);
                    }
                    else
                    {
                        owner.GetMethod("Set" + name[1]).Invoke(null, new[] { o, this.Build(value, null) });
                    }
                }
            }
            return o;
        }

        private void Add(object o, PropertyInfo property, XElement element)
        {
            object value = this.Build(element, null);
            object current = property.GetValue(o);
            if (current is IDictionary dictionary)
            {
                dictionary.Add(element.Attribute(XName.Get("Key", X)).Value, value);
            }
            else if (current is IList list)
            {
                list.Add(value);
            }
            else
            {
                property.SetValue(o, value);
            }
        }

        private object Value(string text, Type type, XElement scope)
        {
            string[] extension = text.Trim('{', '}').Split(' ', 2);
            if (text.StartsWith("{StaticResource "))
            {
                return ((FrameworkElement)this.Root).Resources[extension[1]];
            }
            if (text.StartsWith("{Binding"))
            {
                Binding binding = new Binding(extension.ElementAtOrDefault(1));
                return this.item == null ? binding : binding.Read(this.item);
            }
            if (type == typeof(Type))
            {
                string[] name = text.Split(':');
                return TypeOf(scope.GetNamespaceOfPrefix(name[0]) + name[1]);
            }
            if (type == typeof(BitmapImage))
            {
                return new BitmapImage(new Uri(text, UriKind.Relative));
            }
            return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type);
        }

        private static Type TypeOf(XName name)
        {
            string[] namespaces = name.NamespaceName switch
            {
                "http://schemas.microsoft.com/winfx/2006/xaml/presentation" => new[] { "System.Windows", "System.Windows.Controls" },
                "http://schemas.telerik.com/2008/xaml/presentation" => new[] { "Telerik.Windows.Controls" },
                _ => new[] { name.NamespaceName.Replace("clr-namespace:", "") },
            };
            return namespaces.Select(n => typeof(Xaml).Assembly.GetType(n + "." + name.LocalName)).First(t => t != null);
        }
    }
}

namespace System.Windows.Controls
{
    public enum Orientation
    {
        Vertical,
        Horizontal,
    }

    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }

        internal override void Write(TextWriter page, string indent)
        {
            this.Content.Write(page, indent);
        }
    }

    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Grid : Panel
    {
        internal override void Write(TextWriter page, string indent)
        {
            this.Children.ForEach(child => child.Write(page, indent));
        }
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }

        /// <summary>
        /// Gives the children's texts joined by spaces, where Silverlight's StackPanel gives its
        /// type name, so a row of the page is built from it.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", this.Children);
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return this.Text;
        }
    }

    public class Image : FrameworkElement
    {
        public BitmapImage Source { get; set; }

        public override string ToString()
        {
            return "[" + this.Source.UriSource + "]";
        }
    }

    namespace Primitives
    {
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path)
        {
            this.Path = path;
        }

        public string Path { get; }

        internal object Read(object source)
        {
            return this.Path == null ? source : source.GetType().GetProperty(this.Path).GetValue(source);
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
        public BitmapImage(Uri uriSource)
        {
            this.UriSource = uriSource;
        }

        public Uri UriSource { get; set; }
    }
}

namespace System.Windows.Media.Animation
{
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        /// <summary>
        /// Unlike Silverlight, which queues the action to run later on the UI thread, this stub
        /// runs it at once on the calling thread. An exception goes through the application's
        /// UnhandledException handlers.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            Application.Current.Guard(action);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Writes the script to standard error instead of running it in the browser as Silverlight
        /// does.
        /// </summary>
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}
