/*
 * Shows a bar chart built from a report object and rebuilds it whenever a bar or the button is
 * clicked. Rebind creates a fresh MyReport each time, copies its titles, fixed Y-axis range and
 * X-axis zoom window into the chart area, then maps the report's ChartData list onto bars, with
 * Value as height and Title as category. Because the report is new on every rebind, each rebuild
 * draws a new set of random values. MyReport builds its data list on first read and keeps it after
 * that.
 */
using System;
using System.Windows;
using Telerik.Windows.Controls.Charting;
using System.Collections.Generic;


namespace UndesiredZoomAndScroll
{
    public partial class MainPage
    {
        
        public MainPage()
        {
            InitializeComponent();
            // Clicking any bar rebinds the chart, which replaces the whole series with newly
            // generated data.
            MyChart.DefaultView.ChartArea.ItemClick += ChartArea_ItemClick;
            Rebind();
        }

        private void Rebind()
        {
            // Existing mappings are cleared first; without this each rebind would add another bar
            // series on top of the old ones.
            MyChart.SeriesMappings.Clear();
            var report = new MyReport();
            MyChart.DefaultView.ChartArea.NoDataString = report.NoDataLabel;
            MyChart.DefaultView.ChartArea.AxisX.Title = report.XAxisTitle;
            MyChart.DefaultView.ChartArea.AxisY.Title = report.YAxisTitle;
            // With AutoRange off the axis keeps the report's 0 to 110 range with ticks every 10,
            // which covers the largest generated value of 99.
            MyChart.DefaultView.ChartArea.AxisY.AutoRange = false;
            MyChart.DefaultView.ChartArea.AxisY.MinValue = report.YAxisMin;
            MyChart.DefaultView.ChartArea.AxisY.MaxValue = report.YAxisMax;
            MyChart.DefaultView.ChartArea.AxisY.Step = report.YAxisStep;
            MyChart.DefaultView.ChartArea.EnableAnimations = false;

            MyChart.DefaultView.ChartArea.ZoomScrollSettingsX.ScrollMode = ScrollMode.ScrollAndZoom;

            // RangeStart and RangeEnd are fractions of the X axis; with 0.2 and 0.5 the window
            // spans from 20% to 50% of it, about 30 of the 100 categories.
            MyChart.DefaultView.ChartArea.ZoomScrollSettingsX.RangeStart = report.XAxisScrollRangeStart;
            MyChart.DefaultView.ChartArea.ZoomScrollSettingsX.RangeEnd = report.XAxisScrollRangeEnd;

            // Exactly 0.0 and 1.0 means the window is the whole axis, so scrolling is switched
            // off; any other pair keeps the ScrollAndZoom mode set above.
            if (report.XAxisScrollRangeStart == 0.0 && report.XAxisScrollRangeEnd == 1.0)
            {
                // whole range visible: turn zooming and scrolling off
                MyChart.DefaultView.ChartArea.ZoomScrollSettingsX.ScrollMode = ScrollMode.None;
            }

            var definition = new SeriesMapping();
            definition.SeriesDefinition = new BarSeriesDefinition();
            
            // Reading Data here generates the 100 points for this report.
            definition.ItemsSource = report.Data;

            // The strings must match ChartData property names: Value gives the bar height and
            // Title gives the category label.
            definition.ItemMappings.Add(new ItemMapping("Value", DataPointMember.YValue));
            definition.ItemMappings.Add(new ItemMapping("Title", DataPointMember.XCategory));
            MyChart.SeriesMappings.Add(definition);
            
            
        }

        private void ChartArea_ItemClick(object sender, ChartItemClickEventArgs e)
        {
            
            Rebind();
            
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Rebind();
        }
    }

    public class MyReport
    {
        /// <summary>
        /// Public fields hold the defaults that Rebind reads through the properties below.
        /// </summary>
        public string noDataLabel = "no label";
        public string xAxisTitle = "X-Axis Title";
        public string yAxisTitle = "Y-Axis Title";

        public double yAxisMin = 0.0;
        public double yAxisMax = 110.0;
        public double yAxisStep = 10.0;

        public double xAxisScrollRangeStart = 0.2;
        public double xAxisScrollRangeEnd = 0.5;

        public List<ChartData> _data = null;
        /// <summary>
        /// One generator per report; Data draws from it only once, because the list is cached.
        /// </summary>
        Random r = new Random();
        public String NoDataLabel
        {
            get
            {
                return noDataLabel;
            }
            set
            {
                if (this.noDataLabel != null)
                {
                    this.noDataLabel = value;
                }
            }

        }
        public String XAxisTitle
        {
            get
            {
                return xAxisTitle;
            }
            set
            {
                if (this.xAxisTitle != null)
                {
                    this.xAxisTitle = value;
                }
            }
        }
        public String YAxisTitle
        {
            get
            {
                return yAxisTitle;
            }
            set
            {
                if (this.yAxisTitle != null)
                {
                    this.yAxisTitle = value;
                }
            }
        }
        public double YAxisMin
        {
            get
            {
                return yAxisMin;
            }
            set
            {
                this.yAxisMin = value;
            }
        }
        public double YAxisMax
        {
            get
            {
                return this.yAxisMax;
            }
            set
            {
                this.yAxisMax = value;
            }
        }

        public double YAxisStep
        {
            get
            {
                return yAxisStep;
            }
            set
            {
                this.yAxisStep = value;
            }
        }
        public double XAxisScrollRangeStart
        {
            get
            {
                return xAxisScrollRangeStart;
            }
            set
            {
                this.xAxisScrollRangeStart = value;
            }
        }
        public double XAxisScrollRangeEnd
        {
            get
            {
                return xAxisScrollRangeEnd;
            }
            set
            {
                this.xAxisScrollRangeEnd = value;
            }
        }
        public List<ChartData> Data
        {
            get
            {
                // The list is built on first read and cached, so repeated reads of one report
                // return the same values.
                if (this._data == null)
                {
                    List<ChartData> dataList = new List<ChartData>();
                    for (int i = 0; i < 100; i++)
                    {
                        // Next(1, 100) excludes the upper bound, so each value is 1 to 99; titles
                        // run from "Text: 0" to "Text: 99".
                        dataList.Add(new ChartData("Text: " + i, r.Next(1, 100)));
                    }
                    _data = dataList;
                }
                return _data;
            }
        }
    }

    /// <summary>
    /// One bar of the chart: a category title and a nullable height value.
    /// </summary>
    public class ChartData
    {
        private string title;
        private double? value;

        public ChartData(String title, double? value)
        {
            this.Title = title;
            this.Value = value;
        }

        public String Title
        {
            get
            {
                return title;
            }
            set
            {
                this.title = value;
            }
        }

        public double? Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }
	
	
}
