// Stands in for the AGauge control (namespace System.Windows.Forms, as TelsaTor names it): a round gauge drawn from
// its base arc, coloured ranges, scale lines, numbers, labels and needle, with the properties the designer sets.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms
{
    /// <summary>
    /// This stub's needle colour enum has only Gray and Yellow, while the AGauge library also
    /// offers colours such as Red, Green and Blue.
    /// </summary>
    public enum AGaugeNeedleColor
    {
        Gray,
        Yellow
    }

    /// <summary>
    /// Only Advance exists in this stub, while the library also has a Simple needle type.
    /// </summary>
    public enum NeedleType
    {
        Advance
    }

    // Raised when the value enters or leaves one of the gauge's ranges.
    public class ValueInRangeChangedEventArgs : EventArgs
    {
    }

    public class AGauge : Control
    {
        private Color baseArcColor = Color.Gray, needleColor2 = Color.DimGray;
        private Color scaleLinesInterColor = Color.Black, scaleLinesMajorColor = Color.Black;
        private Color scaleLinesMinorColor = Color.Gray, scaleNumbersColor = Color.Black;
        private int baseArcRadius = 80, baseArcStart = 135, baseArcSweep = 270, baseArcWidth = 2;
        private int needleRadius = 80, needleWidth = 2;
        private int scaleLinesInterInnerRadius = 73, scaleLinesInterOuterRadius = 80, scaleLinesInterWidth = 1;
        private int scaleLinesMajorInnerRadius = 70, scaleLinesMajorOuterRadius = 80, scaleLinesMajorWidth = 2;
        private int scaleLinesMinorInnerRadius = 75, scaleLinesMinorOuterRadius = 80, scaleLinesMinorTicks = 9;
        private int scaleLinesMinorWidth = 1, scaleNumbersRadius = 95, scaleNumbersRotation;
        private int scaleNumbersStartScaleLine, scaleNumbersStepScaleLines = 1;
        private float minValue, maxValue = 100, scaleLinesMajorStepValue = 10, value;
        private Point center = new Point(100, 100);
        private AGaugeNeedleColor needleColor1 = AGaugeNeedleColor.Gray;
        private NeedleType needleType = NeedleType.Advance;
        private string scaleNumbersFormat;

        public AGauge()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            GaugeLabels = new AGaugeItems<AGaugeLabel>(this);
            GaugeRanges = new AGaugeItems<AGaugeRange>(this);
        }

        public event EventHandler<ValueInRangeChangedEventArgs> ValueInRangeChanged;

        public AGaugeItems<AGaugeLabel> GaugeLabels { get; }
        public AGaugeItems<AGaugeRange> GaugeRanges { get; }

        public Color BaseArcColor { get { return baseArcColor; } set { Set(ref baseArcColor, value); } }
        public int BaseArcRadius { get { return baseArcRadius; } set { Set(ref baseArcRadius, value); } }
        public int BaseArcStart { get { return baseArcStart; } set { Set(ref baseArcStart, value); } }
        public int BaseArcSweep { get { return baseArcSweep; } set { Set(ref baseArcSweep, value); } }
        public int BaseArcWidth { get { return baseArcWidth; } set { Set(ref baseArcWidth, value); } }
        public Point Center { get { return center; } set { Set(ref center, value); } }
        public float MinValue { get { return minValue; } set { Set(ref minValue, value); } }
        public float MaxValue { get { return maxValue; } set { Set(ref maxValue, value); } }
        public AGaugeNeedleColor NeedleColor1 { get { return needleColor1; } set { Set(ref needleColor1, value); } }
        public Color NeedleColor2 { get { return needleColor2; } set { Set(ref needleColor2, value); } }
        public int NeedleRadius { get { return needleRadius; } set { Set(ref needleRadius, value); } }
        public NeedleType NeedleType { get { return needleType; } set { Set(ref needleType, value); } }
        public int NeedleWidth { get { return needleWidth; } set { Set(ref needleWidth, value); } }
        public Color ScaleLinesInterColor { get { return scaleLinesInterColor; } set { Set(ref scaleLinesInterColor, value); } }
        public int ScaleLinesInterInnerRadius { get { return scaleLinesInterInnerRadius; } set { Set(ref scaleLinesInterInnerRadius, value); } }
        public int ScaleLinesInterOuterRadius { get { return scaleLinesInterOuterRadius; } set { Set(ref scaleLinesInterOuterRadius, value); } }
        public int ScaleLinesInterWidth { get { return scaleLinesInterWidth; } set { Set(ref scaleLinesInterWidth, value); } }
        public Color ScaleLinesMajorColor { get { return scaleLinesMajorColor; } set { Set(ref scaleLinesMajorColor, value); } }
        public int ScaleLinesMajorInnerRadius { get { return scaleLinesMajorInnerRadius; } set { Set(ref scaleLinesMajorInnerRadius, value); } }
        public int ScaleLinesMajorOuterRadius { get { return scaleLinesMajorOuterRadius; } set { Set(ref scaleLinesMajorOuterRadius, value); } }
        public float ScaleLinesMajorStepValue { get { return scaleLinesMajorStepValue; } set { Set(ref scaleLinesMajorStepValue, value); } }
        public int ScaleLinesMajorWidth { get { return scaleLinesMajorWidth; } set { Set(ref scaleLinesMajorWidth, value); } }
        public Color ScaleLinesMinorColor { get { return scaleLinesMinorColor; } set { Set(ref scaleLinesMinorColor, value); } }
        public int ScaleLinesMinorInnerRadius { get { return scaleLinesMinorInnerRadius; } set { Set(ref scaleLinesMinorInnerRadius, value); } }
        public int ScaleLinesMinorOuterRadius { get { return scaleLinesMinorOuterRadius; } set { Set(ref scaleLinesMinorOuterRadius, value); } }
        public int ScaleLinesMinorTicks { get { return scaleLinesMinorTicks; } set { Set(ref scaleLinesMinorTicks, value); } }
        public int ScaleLinesMinorWidth { get { return scaleLinesMinorWidth; } set { Set(ref scaleLinesMinorWidth, value); } }
        public Color ScaleNumbersColor { get { return scaleNumbersColor; } set { Set(ref scaleNumbersColor, value); } }
        public string ScaleNumbersFormat { get { return scaleNumbersFormat; } set { Set(ref scaleNumbersFormat, value); } }
        public int ScaleNumbersRadius { get { return scaleNumbersRadius; } set { Set(ref scaleNumbersRadius, value); } }
        public int ScaleNumbersRotation { get { return scaleNumbersRotation; } set { Set(ref scaleNumbersRotation, value); } }
        public int ScaleNumbersStartScaleLine { get { return scaleNumbersStartScaleLine; } set { Set(ref scaleNumbersStartScaleLine, value); } }
        public int ScaleNumbersStepScaleLines { get { return scaleNumbersStepScaleLines; } set { Set(ref scaleNumbersStepScaleLines, value); } }

        // The needle's value; each range whose InRange changes with it raises ValueInRangeChanged.
        public float Value
        {
            get { return value; }
            set
            {
                Set(ref this.value, value);
                foreach (AGaugeRange range in GaugeRanges)
                {
                    bool inRange = value >= range.StartValue && value <= range.EndValue;
                    if (inRange != range.InRange)
                    {
                        range.InRange = inRange;
                        ValueInRangeChanged?.Invoke(this, new ValueInRangeChangedEventArgs());
                    }
                }
            }
        }

        private void Set<T>(ref T field, T newValue)
        {
            field = newValue;
            Invalidate();
        }

        // The angle in degrees, clockwise from three o'clock, of a value on the base arc.
        private float Angle(float v)
        {
            float span = maxValue - minValue;
            float part = span == 0 ? 0 : (Math.Min(Math.Max(v, minValue), maxValue) - minValue) / span;
            return baseArcStart + part * baseArcSweep;
        }

        private PointF At(float angle, float radius)
        {
            double a = angle * Math.PI / 180;
            return new PointF(center.X + (float)(radius * Math.Cos(a)), center.Y + (float)(radius * Math.Sin(a)));
        }

        private void Line(Graphics g, Color color, int width, float v, int inner, int outer)
        {
            using (Pen pen = new Pen(color, width))
            {
                g.DrawLine(pen, At(Angle(v), inner), At(Angle(v), outer));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (AGaugeRange range in GaugeRanges)
            {
                float start = Angle(range.StartValue);
                float radius = (range.InnerRadius + range.OuterRadius) / 2F;
                using (Pen pen = new Pen(range.Color, Math.Max(1, range.OuterRadius - range.InnerRadius)))
                {
                    g.DrawArc(pen, center.X - radius, center.Y - radius, 2 * radius, 2 * radius, start, Angle(range.EndValue) - start);
                }
            }
            if (baseArcRadius > 0)
            {
                using (Pen pen = new Pen(baseArcColor, baseArcWidth))
                {
                    g.DrawArc(pen, center.X - baseArcRadius, center.Y - baseArcRadius, 2 * baseArcRadius, 2 * baseArcRadius, baseArcStart, baseArcSweep);
                }
            }
            DrawScale(g);
            foreach (AGaugeLabel label in GaugeLabels)
            {
                using (Brush brush = new SolidBrush(label.Color))
                {
                    g.DrawString(label.Text, label.Font ?? Font, brush, label.Position);
                }
            }
            using (Pen pen = new Pen(Color.FromName(needleColor1.ToString()), needleWidth))
            using (Brush hub = new SolidBrush(needleColor2))
            {
                // This stub draws the needle as a single straight line with a round hub, while the
                // library draws shaded needle shapes that depend on NeedleType and NeedleColor1.
                g.DrawLine(pen, center, At(Angle(value), needleRadius));
                g.FillEllipse(hub, center.X - 4, center.Y - 4, 8, 8);
            }
        }

        // Major lines every StepValue from MinValue with their numbers, minor ticks between them and an
        // intermediate line half way.
        private void DrawScale(Graphics g)
        {
            if (scaleLinesMajorStepValue <= 0 || maxValue <= minValue)
            {
                return;
            }
            using (Brush brush = new SolidBrush(scaleNumbersColor))
            using (StringFormat centred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                int line = 0;
                for (float v = minValue; v <= maxValue; v += scaleLinesMajorStepValue, line++)
                {
                    for (int t = 1; t <= scaleLinesMinorTicks && v < maxValue; t++)
                    {
                        Line(g, scaleLinesMinorColor, scaleLinesMinorWidth, v + t * scaleLinesMajorStepValue / (scaleLinesMinorTicks + 1), scaleLinesMinorInnerRadius, scaleLinesMinorOuterRadius);
                    }
                    if (v < maxValue)
                    {
                        Line(g, scaleLinesInterColor, scaleLinesInterWidth, v + scaleLinesMajorStepValue / 2, scaleLinesInterInnerRadius, scaleLinesInterOuterRadius);
                    }
                    Line(g, scaleLinesMajorColor, scaleLinesMajorWidth, v, scaleLinesMajorInnerRadius, scaleLinesMajorOuterRadius);
                    if (line >= scaleNumbersStartScaleLine && (line - scaleNumbersStartScaleLine) % Math.Max(1, scaleNumbersStepScaleLines) == 0)
                    {
                        PointF p = At(Angle(v), scaleNumbersRadius);
                        GraphicsState state = g.Save();
                        g.TranslateTransform(p.X, p.Y);
                        g.RotateTransform(scaleNumbersRotation);
                        g.DrawString(v.ToString(scaleNumbersFormat), Font, brush, 0, 0, centred);
                        g.Restore(state);
                    }
                }
            }
        }
    }
}
