// Stand-in for the TeeChart ActiveX chart (AxTeeChart.AxTChart, TeeChart.ESeriesClass), which Mono
// cannot host. A plain Control that keeps the series the program adds and draws each one as a line
// with its legend title, within the range of the left axis. Only the members the program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TeeChart
{
    public enum ESeriesClass { scLine, scFastLine }

    public class Series
    {
        internal readonly List<PointF> Points = new List<PointF>();
        internal AxTeeChart.AxTChart Owner;
        public string Title = "";

        public void Clear()
        {
            lock (Points) Points.Clear();
            Owner.Redraw();
        }

        /// <summary>
        /// label and color are ignored in this stub. TeeChart's AddXY stores them with the point as
        /// its axis label and colour.
        /// </summary>
        public int AddXY(double x, double y, string label, int color)
        {
            lock (Points) Points.Add(new PointF((float)x, (float)y));
            Owner.Redraw();
            return Points.Count - 1;
        }
    }

    public class AxisRange
    {
        public double Min, Max = 1;
        public void SetMinMax(double min, double max) { Min = min; Max = max; }
    }

    public class Axes { public readonly AxisRange Left = new AxisRange(); }
    public class ChartPanel { public uint Color = 0xFFFFFF; }
    public class Header { public bool Visible = true; }
    public class Legend { public bool Visible = true; public bool CheckBoxes; }
    public class Aspect { public bool View3D; }
}

namespace AxTeeChart
{
    public class AxTChart : Control, ISupportInitialize
    {
        private readonly List<TeeChart.Series> series = new List<TeeChart.Series>();
        private static readonly Color[] colors = { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Black };
        public readonly TeeChart.Axes Axis = new TeeChart.Axes();
        public readonly TeeChart.ChartPanel Panel = new TeeChart.ChartPanel();
        public readonly TeeChart.Header Header = new TeeChart.Header();
        public readonly TeeChart.Legend Legend = new TeeChart.Legend();
        public readonly TeeChart.Aspect Aspect = new TeeChart.Aspect();
        public AxHost.State OcxState { get; set; }

        public AxTChart()
        {
            DoubleBuffered = true;
        }

        public void BeginInit() { }
        public void EndInit() { }

        public int SeriesCount { get { return series.Count; } }

        /// <summary>
        /// kind is ignored here, and every series is drawn as a line, while TeeChart creates a
        /// series of the requested class.
        /// </summary>
        public int AddSeries(TeeChart.ESeriesClass kind)
        {
            series.Add(new TeeChart.Series { Owner = this });
            Redraw();
            return series.Count - 1;
        }

        public TeeChart.Series Series(int index) { return series[index]; }

        public string SeriesTitleLegend(int index) { return series[index].Title; }

        public void RemoveAllSeries()
        {
            series.Clear();
            Redraw();
        }

        public void ClearChart()
        {
            RemoveAllSeries();
            Axis.Left.SetMinMax(0, 1);
        }

        internal void Redraw()
        {
            if (IsHandleCreated) BeginInvoke((MethodInvoker)Invalidate);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Panel.Color is an OLE colour: 0x00BBGGRR.
            uint c = Panel.Color;
            e.Graphics.Clear(Color.FromArgb((int)(c & 0xFF), (int)((c >> 8) & 0xFF), (int)((c >> 16) & 0xFF)));
            Rectangle plot = new Rectangle(50, 10, Math.Max(10, Width - 160), Math.Max(10, Height - 40));
            e.Graphics.DrawRectangle(Pens.Gray, plot);
            double min = Axis.Left.Min, max = Axis.Left.Max;
            if (max <= min) max = min + 1;
            e.Graphics.DrawString(max.ToString("F1"), Font, Brushes.Black, 2, plot.Top);
            e.Graphics.DrawString(min.ToString("F1"), Font, Brushes.Black, 2, plot.Bottom - Font.Height);
            float maxX = 1;
            foreach (TeeChart.Series s in series)
                lock (s.Points) foreach (PointF p in s.Points) maxX = Math.Max(maxX, p.X);
            for (int i = 0; i < series.Count; i++)
            {
                Color color = colors[i % colors.Length];
                PointF[] pts;
                lock (series[i].Points) pts = series[i].Points.ToArray();
                for (int k = 0; k < pts.Length; k++)
                    pts[k] = new PointF(plot.Left + plot.Width * pts[k].X / maxX,
                        plot.Bottom - (float)(plot.Height * (Math.Min(max, Math.Max(min, pts[k].Y)) - min) / (max - min)));
                using (Pen pen = new Pen(color, 2))
                    if (pts.Length > 1) e.Graphics.DrawLines(pen, pts);
                    else if (pts.Length == 1) e.Graphics.DrawEllipse(pen, pts[0].X - 2, pts[0].Y - 2, 4, 4);
                if (Legend.Visible)
                    using (Brush b = new SolidBrush(color))
                        e.Graphics.DrawString(series[i].Title, Font, b, plot.Right + 10, plot.Top + i * (Font.Height + 4));
            }
        }
    }
}
