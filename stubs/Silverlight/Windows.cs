// Stand-in for the Silverlight runtime's System.Windows: the application object and its events, the
// XAML loader, and the dispatcher whose queue the host runs.
using System.Collections;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows;

/// <summary>
/// Unlike Silverlight, whose plug-in drains the dispatcher by itself and reports an unhandled error
/// to the hosting page, queued work here runs only when the host calls Dispatcher.Run. An error
/// that no handler marks Handled is rethrown out of Run. Application.Current, set by the
/// constructor, is how Run reaches UnhandledException. LoadComponent reads the XAML through
/// reflection and knows only x:Name, attached properties, events, plain properties and child
/// elements.
/// </summary>
public class Application
{
    static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

    public Application() => Current = this;

    public static Application Current { get; private set; }
    public FrameworkElement RootVisual { get; set; }
    public event EventHandler<StartupEventArgs> Startup;
    public event EventHandler Exit;
    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

    // The plug-in's part: Startup when the application starts, Exit when it ends.
    public void RaiseStartup() => Startup?.Invoke(this, new StartupEventArgs());
    public void RaiseExit() => Exit?.Invoke(this, EventArgs.Empty);

    internal bool Handle(Exception exception)
    {
        var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
        UnhandledException?.Invoke(this, args);
        return args.Handled;
    }

    // Builds the XAML resource "/Assembly;component/File.xaml" onto the component.
    public static void LoadComponent(object component, Uri resourceLocator)
    {
        var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
        using var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
        Build(component, XElement.Load(stream), component);
    }

    static void Build(object target, XElement element, object root)
    {
        var type = target.GetType();
        foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
        {
            var name = attribute.Name.LocalName.Split('.');
            if (attribute.Name == X + "Name")
                ((FrameworkElement)root).names[attribute.Value] = target;
            else if (attribute.Name.Namespace == X)
                continue; // x:Class only names the class.
            else if (name.Length == 2)
            {
                var set = TypeOf(element.GetDefaultNamespace(), name[0]).GetMethod("Set" + name[1]);
                set.Invoke(null, [target, Convert.ChangeType(attribute.Value, set.GetParameters()[1].ParameterType)]);
            }
            else if (type.GetEvent(name[0]) is EventInfo handler)
                handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, attribute.Value));
            else
            {
                var property = type.GetProperty(name[0]);
                property.SetValue(target, Convert.ChangeType(attribute.Value, property.PropertyType));
            }
        }
        foreach (var child in element.Elements())
        {
            var name = child.Name.LocalName.Split('.');
            if (name.Length == 2) // a property element: its children go into that collection
                foreach (var item in child.Elements())
                    ((IList)type.GetProperty(name[1]).GetValue(target)).Add(Create(item, root));
            else if (type.GetProperty("Children") is PropertyInfo children)
                ((IList)children.GetValue(target)).Add(Create(child, root));
            else
                type.GetProperty("Content").SetValue(target, Create(child, root));
        }
    }

    static object Create(XElement element, object root)
    {
        var created = Activator.CreateInstance(TypeOf(element.Name.Namespace, element.Name.LocalName));
        Build(created, element, root);
        return created;
    }

    static Type TypeOf(XNamespace xmlns, string name)
    {
        var clr = xmlns.NamespaceName.Replace("clr-namespace:", "").Split(";assembly=");
        return clr.Length == 2
            ? Assembly.Load(clr[1]).GetType(clr[0] + "." + name, true)
            : typeof(Application).Assembly.GetType("System.Windows.Controls." + name, true);
    }
}

public class StartupEventArgs : EventArgs;

public class ApplicationUnhandledExceptionEventArgs : EventArgs
{
    public Exception ExceptionObject { get; init; }
    public bool Handled { get; set; }
}

public class RoutedEventArgs : EventArgs;

public class Deployment
{
    public static Deployment Current { get; } = new();
    public Dispatcher Dispatcher { get; } = new();
}

public class Dispatcher
{
    readonly Queue<Action> queue = new();

    public void BeginInvoke(Action work) => queue.Enqueue(work);

    // The host's part: runs the queued work, and what it queues, until none is left. An exception that
    // escapes goes to Application.Current's UnhandledException, and on unless a handler handled it.
    public void Run()
    {
        while (queue.Count > 0)
        {
            try
            {
                queue.Dequeue()();
            }
            catch (Exception exception)
            {
                if (Application.Current?.Handle(exception) != true)
                    throw;
            }
        }
    }
}

public class FrameworkElement
{
    internal readonly Dictionary<string, object> names = new();
    internal int row;

    public object FindName(string name) => names.GetValueOrDefault(name);
}
