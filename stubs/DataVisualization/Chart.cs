// Stands in for System.Windows.Forms.DataVisualization's Chart control (Mono's throws NotImplementedException): its
// first chart area with the enabled series drawn as lines over the axis range in view, grid, axis labels and legend.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>
        /// These colours stand in for DataVisualization's default palette, so a series with no
        /// Color of its own gets a different colour here than under that library.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.DarkOrange, Color.MediumPurple, Color.SaddleBrown,
            Color.Teal, Color.DeepPink, Color.Olive, Color.Navy, Color.Maroon, Color.DimGray
        };

        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Series = new SeriesCollection(this);
        }

        public Color BackSecondaryColor { get; set; }
        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();
        public SeriesCollection Series { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
            {
                return;
            }
            Graphics g = e.Graphics;
            // Only the first chart area is drawn, and every series goes into it whatever its
            // ChartArea names, where DataVisualization's Chart draws each area with the series
            // assigned to it.
            ChartArea area = ChartAreas[0];
            // The legend takes one row along the bottom in this stub, while DataVisualization's
            // Legend docks on the right unless told otherwise.
            int legendHeight = Legends.Count > 0 ? Font.Height + 8 : 0;
            ElementPosition pos = area.Position;
            RectangleF bounds = pos.Auto ? new RectangleF(0, 0, Width, Height - legendHeight)
                : new RectangleF(Width * pos.X / 100, Height * pos.Y / 100, Width * pos.Width / 100, Height * pos.Height / 100);
            // The plot leaves room for the Y labels on the left and the X labels below.
            RectangleF plot = RectangleF.FromLTRB(bounds.Left + 45, bounds.Top + 5, bounds.Right - 5, bounds.Bottom - 45);
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }
            if (!area.BackColor.IsEmpty)
            {
                using (Brush back = new SolidBrush(area.BackColor))
                {
                    g.FillRectangle(back, plot);
                }
            }
            List<Series> shown = Series.Where(s => s.Enabled).ToList();
            List<DataPoint> all = shown.SelectMany(s => s.Points).ToList();
            Axis x = area.AxisX;
            double xMin = !double.IsNaN(x.ScaleView.Size) && !double.IsNaN(x.ScaleView.Position) ? x.ScaleView.Position
                : !double.IsNaN(x.Minimum) ? x.Minimum : all.Select(p => p.XValue).DefaultIfEmpty(0).Min();
            double xMax = !double.IsNaN(x.ScaleView.Size) ? xMin + x.ScaleView.Size
                : Math.Max(xMin + 1, all.Select(p => p.XValue).DefaultIfEmpty(0).Max());
            List<DataPoint> inView = all.Where(p => p.XValue >= xMin && p.XValue <= xMax).ToList();
            double yMin = Math.Min(0, inView.Select(p => p.YValues[0]).DefaultIfEmpty(0).Min());
            double yMax = inView.Select(p => p.YValues[0]).DefaultIfEmpty(0).Max();
            double yStep = Step((yMax - yMin) / 5);
            yMax = Math.Max(yMin + yStep, Math.Ceiling(yMax / yStep) * yStep);
            Func<DataPoint, PointF> map = p => new PointF(
                plot.Left + (float)((p.XValue - xMin) / (xMax - xMin) * plot.Width),
                plot.Bottom - (float)((p.YValues[0] - yMin) / (yMax - yMin) * plot.Height));

            using (Brush text = new SolidBrush(ForeColor))
            using (Pen grid = new Pen(area.AxisY.MajorGrid.LineColor))
            using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            using (StringFormat label = new StringFormat { Alignment = x.LabelStyle.Angle == 0 ? StringAlignment.Center : StringAlignment.Far, LineAlignment = StringAlignment.Center })
            {
                for (double y = yMin; y <= yMax + yStep / 2; y += yStep)
                {
                    float py = map(new DataPoint { YValues = new[] { y } }).Y;
                    if (area.AxisY.MajorGrid.Enabled)
                    {
                        g.DrawLine(grid, plot.Left, py, plot.Right, py);
                    }
                    g.DrawString(y.ToString("0.##"), Font, text, plot.Left - 3, py, right);
                }
                double xStep = x.Interval > 0 ? x.Interval : Step((xMax - xMin) / 10);
                for (double v = Math.Ceiling(xMin / xStep) * xStep; v <= xMax; v += xStep)
                {
                    DataPoint named = inView.FirstOrDefault(p => p.XValue == v && p.AxisLabel.Length > 0);
                    float px = map(new DataPoint { XValue = v, YValues = new[] { yMin } }).X;
                    GraphicsState state = g.Save();
                    g.TranslateTransform(px, plot.Bottom + 8);
                    g.RotateTransform(x.LabelStyle.Angle);
                    g.DrawString(named != null ? named.AxisLabel : v.ToString("0.##"), Font, text, 0, 0, label);
                    g.Restore(state);
                }
                g.SetClip(plot);
                for (int i = 0; i < Series.Count; i++)
                {
                    // Points are joined in X order here, where DataVisualization's line types join
                    // them in the order they were added.
                    PointF[] line = Series[i].Points.Where(inView.Contains).OrderBy(p => p.XValue).Select(map).ToArray();
                    using (Pen pen = new Pen(Colour(i), Series[i].BorderWidth))
                    {
                        if (line.Length > 1 && Series[i].Enabled)
                        {
                            g.DrawLines(pen, line);
                        }
                    }
                }
                g.ResetClip();
                using (Pen border = new Pen(area.BorderColor))
                {
                    g.DrawRectangle(border, plot.X, plot.Y, plot.Width, plot.Height);
                }
                if (legendHeight > 0)
                {
                    DrawLegend(g, text, Height - legendHeight + 4);
                }
            }
        }

        // One entry a shown series, along the bottom: its colour and its name.
        private void DrawLegend(Graphics g, Brush text, float top)
        {
            float left = 10;
            for (int i = 0; i < Series.Count; i++)
            {
                if (!Series[i].Enabled)
                {
                    continue;
                }
                using (Brush swatch = new SolidBrush(Colour(i)))
                {
                    g.FillRectangle(swatch, left, top + 2, 10, 10);
                }
                string name = Series[i].Name ?? "";
                g.DrawString(name, Font, text, left + 14, top);
                left += 30 + g.MeasureString(name, Font).Width;
            }
        }

        private Color Colour(int index)
        {
            return Series[index].Color.IsEmpty ? Palette[index % Palette.Length] : Series[index].Color;
        }

        // A round step (1, 2 or 5 times a power of ten) of at least the given size.
        private static double Step(double rough)
        {
            if (rough <= 0)
            {
                return 1;
            }
            double power = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            return new[] { 1, 2, 5, 10 }.Select(m => m * power).First(s => s >= rough);
        }
    }
}
