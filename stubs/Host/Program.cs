// Stand-in for the browser plug-in that hosts the application: it starts App, prints the page as text,
// and turns lines of standard input into clicks ("rebind" clicks the button, "bar N" bar N of the chart).
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

var app = new UndesiredZoomAndScroll.App();
app.RaiseStartup();
Console.WriteLine(Page());
for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    var words = line.Split(' ');
    var clicked = false;
    if (line == "rebind")
        Deployment.Current.Dispatcher.BeginInvoke(() => { Elements(app.RootVisual).OfType<Button>().Single().OnClick(); clicked = true; });
    else if (words.Length == 2 && words[0] == "bar" && int.TryParse(words[1], out var bar))
        Deployment.Current.Dispatcher.BeginInvoke(() => clicked = Elements(app.RootVisual).OfType<RadChart>().Single().ClickBar(bar));
    Deployment.Current.Dispatcher.Run();
    Console.WriteLine(clicked ? Page() : "Takes 'rebind', or 'bar N' for a bar N that the chart shows.");
}
app.RaiseExit();

string Page() => string.Join(Environment.NewLine, Elements(app.RootVisual).Select(element => element is Button button ? $"[{button.Content}]" : element.ToString()));

// The elements that the page shows, in the order of the grid's rows.
static IEnumerable<object> Elements(object element) => element switch
{
    UserControl control => Elements(control.Content),
    Grid grid => grid.Children.OrderBy(Grid.GetRow).SelectMany(Elements),
    _ => [element],
};
