// What Silverlight's build generates from MainPage.xaml, written by hand.
namespace UndesiredZoomAndScroll
{
    public partial class MainPage : System.Windows.Controls.UserControl
    {
        internal System.Windows.Controls.Grid LayoutRoot;
        internal Telerik.Windows.Controls.RadChart MyChart;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("/UndesiredZoomAndScroll;component/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.MyChart = ((Telerik.Windows.Controls.RadChart)(this.FindName("MyChart")));
        }
    }
}
