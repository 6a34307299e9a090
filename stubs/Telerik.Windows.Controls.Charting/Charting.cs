// Stand-in for the chart control's Telerik.Windows.Controls.Charting: the settings and the series
// mappings that MainPage sets, which RadChart reads when it binds and draws.
using System.Collections;

namespace Telerik.Windows.Controls.Charting;

/// <summary>
/// The chart settings are plain properties that RadChart reads only when it is drawn or clicked, so
/// changing one redraws nothing, unlike the library's controls.
/// </summary>
public class ChartView
{
    public ChartArea ChartArea { get; } = new();
}

public class ChartArea
{
    public string NoDataString { get; set; }
    public ChartAxis AxisX { get; } = new();
    public ChartAxis AxisY { get; } = new();
    public bool EnableAnimations { get; set; } = true;
    public ZoomScrollSettings ZoomScrollSettingsX { get; } = new();
    public event EventHandler<ChartItemClickEventArgs> ItemClick;

    internal void RaiseItemClick() => ItemClick?.Invoke(this, new ChartItemClickEventArgs());
}

public class ChartAxis
{
    public string Title { get; set; }
    public bool AutoRange { get; set; } = true;
    public double MinValue { get; set; }
    public double MaxValue { get; set; }
    public double Step { get; set; }
}

public class ZoomScrollSettings
{
    public ScrollMode ScrollMode { get; set; }
    public double RangeStart { get; set; }
    public double RangeEnd { get; set; } = 1.0;
}

public enum ScrollMode { None, ScrollAndZoom }

public class ChartItemClickEventArgs : EventArgs;

public class SeriesMapping
{
    public SeriesDefinition SeriesDefinition { get; set; }
    public IEnumerable ItemsSource { get; set; }
    public List<ItemMapping> ItemMappings { get; } = new();
}

public class SeriesDefinition;

public class BarSeriesDefinition : SeriesDefinition;

public class ItemMapping(string fieldName, DataPointMember dataPointMember)
{
    public string FieldName { get; } = fieldName;
    public DataPointMember DataPointMember { get; } = dataPointMember;
}

public enum DataPointMember { YValue, XCategory }
