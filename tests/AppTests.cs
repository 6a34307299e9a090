/*
 * Each test starts a new App through Startup, as the host does, and checks what MainPage builds:
 * the bound data, the chart drawn as text, rebinding and the unhandled-error path. Each App
 * constructor replaces Application.Current, so every test works on its own application.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using UndesiredZoomAndScroll;
using Xunit;

public class AppTests
{
    // Starts the application as the host does and returns its page and chart.
    static (MainPage Page, RadChart Chart) Start()
    {
        var app = new App();
        app.RaiseStartup();
        var page = (MainPage)app.RootVisual;
        return (page, (RadChart)page.FindName("MyChart"));
    }

    static List<ChartData> Data(RadChart chart) => (List<ChartData>)Assert.Single(chart.SeriesMappings).ItemsSource;

    [Fact]
    public void StartShowsBars20To49Of100WithTitlesAndAFixedYRange()
    {
        var chart = Start().Chart;
        var data = Data(chart);
        Assert.Equal(Enumerable.Range(0, 100).Select(i => "Text: " + i), data.Select(item => item.Title));
        Assert.All(data, item => Assert.InRange(item.Value.Value, 1, 99));
        Assert.False(chart.DefaultView.ChartArea.EnableAnimations);
        var lines = chart.ToString().Split(Environment.NewLine);
        // The second line appears only while AutoRange is off; it shows MinValue 0 stepped by 10
        // up to MaxValue 110.
        Assert.Equal(["Y-Axis Title", "0 10 20 30 40 50 60 70 80 90 100 110"], lines.Take(2));
        // With 100 distinct titles, bar i sits at i/100 on X, so the shown bars 20 to 49 mean the
        // zoom range covers 0.2 up to 0.5; lines[2..^1] leaves out the Y title, the tick row and
        // the X title.
        Assert.Equal(Enumerable.Range(20, 30).Select(i => "Text: " + i + " | " + data[i].Value), lines[2..^1]);
        Assert.Equal("X-Axis Title", lines[^1]);
    }

    [Fact]
    public void RebindButtonReplacesTheSeries()
    {
        var (page, chart) = Start();
        var before = Data(chart);
        ((Grid)page.Content).Children.OfType<Button>().Single().OnClick();
        Assert.NotSame(before, Data(chart));
        Assert.Equal(100, Data(chart).Count);
    }

    [Fact]
    public void EachClickOnABarReplacesTheSeriesOnce()
    {
        var chart = Start().Chart;
        var added = 0;
        // The count runs across both clicks, so a click that added two mappings would fail at the
        // first check.
        chart.SeriesMappings.CollectionChanged += (sender, e) => added += e.NewItems?.Count ?? 0;
        for (var click = 1; click <= 2; click++)
        {
            var before = Data(chart);
            Assert.True(chart.ClickBar(30));
            Assert.NotSame(before, Data(chart));
            Assert.Equal(100, Data(chart).Count);
            Assert.Equal(click, added);
        }
    }

    [Fact]
    public void UnhandledErrorReachesThePageAsOneLineOfScript()
    {
        Start();
        var page = new StringWriter();
        var error = Console.Error;
        Console.SetError(page);
        try
        {
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"b\" c\\d\ne"));
            Deployment.Current.Dispatcher.Run();
        }
        finally
        {
            Console.SetError(error);
        }
        var script = Assert.Single(page.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        // The message's quotes become single quotes, its backslash is doubled and its newline
        // becomes \n, so the whole script stays on one line.
        Assert.StartsWith(@"throw new Error(""Unhandled Error in Silverlight Application a 'b' c\\d\ne   at ", script);
        Assert.EndsWith("\");", script);
    }
}
