// What Silverlight's build generates from App.xaml, written by hand.
namespace UndesiredZoomAndScroll
{
    public partial class App : System.Windows.Application
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/UndesiredZoomAndScroll;component/App.xaml", System.UriKind.Relative));
        }
    }
}
