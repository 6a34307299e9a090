// Stand-in for the Silverlight runtime's System.Windows.Controls: the controls that MainPage.xaml holds.
namespace System.Windows.Controls;

public class UserControl : FrameworkElement
{
    public object Content { get; set; }
}

public class Grid : FrameworkElement
{
    public List<FrameworkElement> Children { get; } = new();
    public List<RowDefinition> RowDefinitions { get; } = new();
    public string Background { get; set; }

    public static void SetRow(FrameworkElement element, int value) => element.row = value;
    public static int GetRow(FrameworkElement element) => element.row;
}

public class RowDefinition
{
    public string Height { get; set; }
}

public class Button : FrameworkElement
{
    public object Content { get; set; }
    public event EventHandler<RoutedEventArgs> Click;

    // The plug-in's part: a mouse click on the button.
    public void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
}
