// Stand-in for the framework's System.Windows.Forms.DataVisualization.Charting, written for
// Mono, whose copy of that assembly is not implemented (adding a ChartArea throws). It holds only
// what MiscLib's chart and calibration controls use. It keeps a chart's data for real: points as
// given (DateTime X values as OLE dates), axis ranges and grid intervals computed from the points,
// a DataSource bound through XValueMember/YValueMembers, and each series painted as a plain line
// in its colour. It renders nothing more: no legend, labels or chart types beyond a line. As the
// framework's chart does, it repaints when its series, their points or what it paints of series
// and axes change.

using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// The framework's SeriesChartType has many chart types, and a new Series there starts as
    /// Column. Here Line is the only value, so every series starts as a line and is drawn as one.
    /// </summary>
    public enum SeriesChartType { Line }

    public enum MarkerStyle { None, Circle }

    public enum AxisType { Primary, Secondary }

    public enum ChartValueType { Auto, DateTime }

    public enum ChartDashStyle { Solid, Dot }

    public enum DateTimeIntervalType { NotSet, Seconds, Minutes, Hours, Days }

    public enum ChartColorPalette
    {
        None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate,
        Fire, SeaGreen, BrightPastel
    }

    /// <summary>
    /// An element tells its owner when something it paints changes; the chart repaints.
    /// </summary>
    public class ChartElement
    {
        internal Action Changed;

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Changed?.Invoke();
        }
    }

    public class ChartNamedElement : ChartElement
    {
        public string Name { get; set; } = "";
    }

    public class ChartElementCollection<T> : Collection<T>
    {
        internal Action Changed;

        protected override void InsertItem(int index, T item)
        {
            if (item is ChartElement element) element.Changed = Changed;
            base.InsertItem(index, item);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    /// <summary>
    /// The framework's named collections throw an ArgumentException when an element is added under
    /// a name already in use. This stub accepts duplicates, and FindByName then returns the first
    /// match.
    /// </summary>
    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        public T FindByName(string name)
        {
            return this.FirstOrDefault(element => element.Name == name);
        }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "";
        public int Angle { get; set; }
    }

    public class Grid
    {
        public ChartDashStyle LineDashStyle { get; set; }
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class Axis : ChartElement
    {
        private bool isStartedFromZero = true;

        public bool IsStartedFromZero { get => isStartedFromZero; set => Set(ref isStartedFromZero, value); }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public int LineWidth { get; set; } = 1;
        public Grid MajorGrid { get; } = new Grid();
        /// <summary>
        /// In this stub, Scale overwrites Minimum, Maximum and the major grid interval on every
        /// repaint, so a value set here lasts only until the next paint. In the framework, a
        /// Minimum or Maximum that is set stays fixed.
        /// </summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public object Tag { get; set; }

        /// <summary>
        /// Sets Minimum, Maximum and the major grid interval from the values on this axis, about
        /// five grid lines over the span. An axis without values keeps what it had.
        /// </summary>
        internal void Scale(IEnumerable<double> values, bool dateTime)
        {
            double[] known = values.Where(v => !double.IsNaN(v)).ToArray();
            if (known.Length == 0) return;
            double min = known.Min(), max = known.Max();
            if (IsStartedFromZero && !dateTime)
            {
                min = Math.Min(min, 0);
                max = Math.Max(max, 0);
            }
            if (dateTime)
            {
                // OLE dates count days, so the span picks the unit the grid steps in.
                double span = max - min;
                double unit;
                if (span < 2.0 / 1440) { MajorGrid.IntervalType = DateTimeIntervalType.Seconds; unit = 1.0 / 86400; }
                else if (span < 2.0 / 24) { MajorGrid.IntervalType = DateTimeIntervalType.Minutes; unit = 1.0 / 1440; }
                else if (span < 2) { MajorGrid.IntervalType = DateTimeIntervalType.Hours; unit = 1.0 / 24; }
                else { MajorGrid.IntervalType = DateTimeIntervalType.Days; unit = 1; }
                MajorGrid.Interval = NiceInterval(span / unit);
                Minimum = min;
                Maximum = max > min ? max : min + MajorGrid.Interval * unit;
            }
            else
            {
                double interval = NiceInterval(max - min);
                MajorGrid.Interval = interval;
                Minimum = Math.Floor(min / interval) * interval;
                Maximum = Math.Ceiling(max / interval) * interval;
                if (Maximum <= Minimum) Maximum = Minimum + interval;
            }
        }

        /// <summary>
        /// A fifth of the span, rounded up to 1, 2 or 5 times a power of ten.
        /// </summary>
        private static double NiceInterval(double span)
        {
            if (!(span > 0)) return 1;
            double raw = span / 5;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double step = raw / magnitude;
            return (step <= 1 ? 1 : step <= 2 ? 2 : step <= 5 ? 5 : 10) * magnitude;
        }
    }

    public class ChartArea : ChartNamedElement
    {
        internal Chart Chart;

        public ChartArea()
        {
            AxisX.Changed = AxisY.Changed = AxisY2.Changed = () => Changed?.Invoke();
        }

        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();

        internal IEnumerable<Series> Series => Chart == null ? Enumerable.Empty<Series>()
            : Chart.Series.Where(s => s.ChartArea == Name || (string.IsNullOrEmpty(s.ChartArea) && Chart.ChartAreas.IndexOf(this) == 0));

        public void RecalculateAxesScale()
        {
            Series[] series = Series.ToArray();
            AxisX.Scale(series.SelectMany(s => s.Points.Select(p => p.XValue)), series.Any(s => s.XValueType == ChartValueType.DateTime));
            AxisY.Scale(series.Where(s => s.YAxisType == AxisType.Primary).SelectMany(s => s.Points.Select(p => p.YValues[0])), false);
            AxisY2.Scale(series.Where(s => s.YAxisType == AxisType.Secondary).SelectMany(s => s.Points.Select(p => p.YValues[0])), false);
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        private readonly Chart chart;

        internal ChartAreaCollection(Chart chart)
        {
            this.chart = chart;
            Changed = chart.Invalidate;
        }

        protected override void InsertItem(int index, ChartArea item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        /// <summary>
        /// DateTime values are kept as OLE dates, other values as doubles.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            Add(new DataPoint { XValue = ToDouble(xValue), YValues = yValue.Select(ToDouble).ToArray() });
            return Count - 1;
        }

        private static double ToDouble(object value)
        {
            return value is DateTime date ? date.ToOADate() : Convert.ToDouble(value);
        }
    }

    public class Series : ChartNamedElement
    {
        private string chartArea = "";
        private Color color = Color.Empty;
        private int borderWidth = 1;
        private MarkerStyle markerStyle;
        private int markerSize = 5;
        private AxisType yAxisType;
        private ChartValueType xValueType;

        public Series()
        {
            Points.Changed = () => Changed?.Invoke();
        }

        public string ChartArea { get => chartArea; set => Set(ref chartArea, value); }
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; }
        public Color Color { get => color; set => Set(ref color, value); }
        public int BorderWidth { get => borderWidth; set => Set(ref borderWidth, value); }
        public MarkerStyle MarkerStyle { get => markerStyle; set => Set(ref markerStyle, value); }
        public int MarkerSize { get => markerSize; set => Set(ref markerSize, value); }
        public AxisType XAxisType { get; set; }
        public AxisType YAxisType { get => yAxisType; set => Set(ref yAxisType, value); }
        public ChartValueType XValueType { get => xValueType; set => Set(ref xValueType, value); }
        public string XValueMember { get; set; } = "";
        public string YValueMembers { get; set; } = "";
        public string LegendText { get; set; } = "";
        public DataPointCollection Points { get; } = new DataPointCollection();

        /// <summary>
        /// Replaces the points by one per item of the data source, read through XValueMember and
        /// the comma-separated YValueMembers. A source that is not a list leaves no points.
        /// </summary>
        internal void Bind(object dataSource)
        {
            if (string.IsNullOrEmpty(YValueMembers)) return;
            Points.Clear();
            if (!(dataSource is IEnumerable items)) return;
            string[] yMembers = YValueMembers.Split(',').Select(m => m.Trim()).ToArray();
            int index = 0;
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                object x = string.IsNullOrEmpty(XValueMember) ? index : properties[XValueMember].GetValue(item);
                Points.AddXY(x, yMembers.Select(m => properties[m].GetValue(item)).ToArray());
                index++;
            }
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        public Series Add(string name)
        {
            var series = new Series { Name = name };
            Add(series);
            return series;
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        /// <summary>
        /// The framework's chart colours series from its Palette, which is BrightPastel by default.
        /// This stub has no Palette property; series without a Color take these six colours in turn
        /// instead.
        /// </summary>
        private static readonly Color[] SeriesColors =
            { Color.RoyalBlue, Color.DarkOrange, Color.ForestGreen, Color.Crimson, Color.MediumPurple, Color.SaddleBrown };

        private object dataSource;

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Series.Changed = Invalidate;
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public ChartAreaCollection ChartAreas { get; }
        public ChartNamedElementCollection<Legend> Legends { get; } = new ChartNamedElementCollection<Legend>();
        public SeriesCollection Series { get; } = new SeriesCollection();

        /// <summary>
        /// Each assignment binds every series with YValueMembers to the source again.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                foreach (Series series in Series) series.Bind(value);
                Invalidate();
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (ChartAreas.Count == 0) return;
            Rectangle plot = new Rectangle(40, 10, Math.Max(1, Width - 80), Math.Max(1, Height - 40));
            g.DrawRectangle(Pens.Black, plot);
            int index = 0;
            // Every chart area in this stub draws into the one plot rectangle, each on top of the
            // last. The framework instead lays several chart areas out apart by default, each in
            // its own part of the chart.
            foreach (ChartArea area in ChartAreas)
            {
                area.RecalculateAxesScale();
                foreach (Series series in area.Series)
                {
                    Color color = series.Color.IsEmpty ? SeriesColors[index % SeriesColors.Length] : series.Color;
                    index++;
                    Axis y = series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
                    PointF[] points = series.Points.Where(p => !double.IsNaN(p.YValues[0]))
                        .Select(p => new PointF(Map(p.XValue, area.AxisX, plot.Left, plot.Right), Map(p.YValues[0], y, plot.Bottom, plot.Top)))
                        .ToArray();
                    using (var pen = new Pen(color, Math.Max(1, series.BorderWidth)))
                    using (var brush = new SolidBrush(color))
                    {
                        if (points.Length > 1) g.DrawLines(pen, points);
                        if (series.MarkerStyle == MarkerStyle.Circle)
                            foreach (PointF p in points)
                                g.FillEllipse(brush, p.X - series.MarkerSize / 2f, p.Y - series.MarkerSize / 2f, series.MarkerSize, series.MarkerSize);
                    }
                }
            }
        }

        private static float Map(double value, Axis axis, float from, float to)
        {
            double span = axis.Maximum - axis.Minimum;
            return (float)(span > 0 ? from + (value - axis.Minimum) / span * (to - from) : (from + to) / 2);
        }
    }
}
