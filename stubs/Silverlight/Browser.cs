// Stand-in for the Silverlight runtime's System.Windows.Browser, the bridge to the hosting web page.
namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new();
    }

    public class HtmlWindow
    {
        // No page script runs here: the script goes to standard error, where the page's script errors show.
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

// App.xaml.cs imports these two and uses none of their types; a namespace is in an assembly only by a type.
namespace System.Windows.Ink
{
    class Placeholder;
}

namespace System.Windows.Media.Animation
{
    class Placeholder;
}
