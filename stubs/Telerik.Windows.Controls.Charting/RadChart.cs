// Stand-in for the chart control that MainPage.xaml names: it binds its series mappings, draws itself
// as text for the host to print, and raises ItemClick for a click on a bar that it shows.
using System.Collections.ObjectModel;
using System.Windows;
using Telerik.Windows.Controls.Charting;

namespace Telerik.Windows.Controls;

public class RadChart : FrameworkElement
{
    public ObservableCollection<SeriesMapping> SeriesMappings { get; } = new();
    public ChartView DefaultView { get; } = new();

    public override string ToString()
    {
        var area = DefaultView.ChartArea;
        var lines = new List<string> { area.AxisY.Title };
        if (!area.AxisY.AutoRange)
        {
            var ticks = new List<double>();
            for (var tick = area.AxisY.MinValue; tick <= area.AxisY.MaxValue; tick += area.AxisY.Step)
                ticks.Add(tick);
            lines.Add(string.Join(" ", ticks));
        }
        var bars = Bars().Where(bar => bar != null).Select(bar => bar[DataPointMember.XCategory] + " | " + bar[DataPointMember.YValue]).ToList();
        lines.AddRange(bars.Count > 0 ? bars : [area.NoDataString]);
        lines.Add(area.AxisX.Title);
        return string.Join(Environment.NewLine, lines);
    }

    // The plug-in's part: a mouse click on bar number `index`, answered only where that bar is shown.
    public bool ClickBar(int index)
    {
        if (Bars().ElementAtOrDefault(index) == null)
            return false;
        DefaultView.ChartArea.RaiseItemClick();
        return true;
    }

    // Every bar of every series, each member read from its item's property that the item mappings name;
    // null for a bar that zoom and scroll hides, its category outside RangeStart to RangeEnd of the X axis.
    List<Dictionary<DataPointMember, object>> Bars()
    {
        var bars = SeriesMappings.SelectMany(mapping => mapping.ItemsSource.Cast<object>().Select(item => mapping.ItemMappings.ToDictionary(
            map => map.DataPointMember,
            map => (item.GetType().GetProperty(map.FieldName) ?? throw new InvalidOperationException("No property " + map.FieldName)).GetValue(item)))).ToList();
        var zoom = DefaultView.ChartArea.ZoomScrollSettingsX;
        var categories = bars.Select(bar => bar[DataPointMember.XCategory]).Distinct().ToList();
        return bars.Select(bar =>
        {
            var at = categories.IndexOf(bar[DataPointMember.XCategory]) / (double)categories.Count;
            return zoom.ScrollMode == ScrollMode.None || at >= zoom.RangeStart && at < zoom.RangeEnd ? bar : null;
        }).ToList();
    }
}
