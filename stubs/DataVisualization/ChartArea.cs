// Stands in for System.Windows.Forms.DataVisualization's chart area, axes and legend: the settings TelsaTor's
// designer and Form1 give them. Chart draws from Position, the axes' ScaleView, Minimum, Interval, LabelStyle.Angle
// and MajorGrid, the area's colours and the legend's docking; the other settings are kept as given.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum LightStyle { Realistic }
    public enum DateTimeIntervalType { Number }
    public enum IntervalAutoMode { VariableCount }
    public enum ScrollBarButtonStyles { SmallScroll }
    public enum ChartImageAlignmentStyle { TopRight }
    public enum Docking { Bottom }

    public class ChartArea
    {
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Color BackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Black;
        public Cursor CursorX { get; } = new Cursor();
        public string Name { get; set; }
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class ChartArea3DStyle
    {
        public LightStyle LightStyle { get; set; }
    }

    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
    }

    // Where the area lies, in percent of the chart's size, when Auto is false.
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class Axis
    {
        public bool IsLabelAutoFit { get; set; } = true;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
        public TickMark MajorTickMark { get; } = new TickMark();
        public double Minimum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
    }

    public class LabelStyle
    {
        public int Angle { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
    }

    public class TickMark : Grid
    {
    }

    // The part of the axis in view: Size units from Position (the whole axis while Size is not set).
    public class AxisScaleView
    {
        public double Position { get; set; } = double.NaN;
        public double Size { get; set; } = double.NaN;
        public DateTimeIntervalType SizeType { get; set; }
        public double SmallScrollMinSize { get; set; } = 1;
        public DateTimeIntervalType SmallScrollMinSizeType { get; set; }
        public double SmallScrollSize { get; set; } = double.NaN;
    }

    public class AxisScrollBar
    {
        public Color BackColor { get; set; } = Color.Empty;
        public ScrollBarButtonStyles ButtonStyle { get; set; }
    }

    public class Legend
    {
        public ChartImageAlignmentStyle BackImageAlignment { get; set; }
        public Docking Docking { get; set; }
        public string Name { get; set; }
    }
}
