// Stands in for AGauge's label and range collections and items: a change to an item redraws its gauge.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms
{
    public class AGaugeItems<T> : Collection<T> where T : AGaugeItem
    {
        private readonly AGauge owner;

        internal AGaugeItems(AGauge owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }

    public abstract class AGaugeItem
    {
        private Color color = Color.Black;
        private string name;

        internal AGauge Owner { get; set; }

        public Color Color { get { return color; } set { Set(ref color, value); } }
        public string Name { get { return name; } set { Set(ref name, value); } }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Owner?.Invalidate();
        }
    }

    public class AGaugeLabel : AGaugeItem
    {
        private Font font;
        private Point position;
        private string text = "";

        public Font Font { get { return font; } set { Set(ref font, value); } }
        public Point Position { get { return position; } set { Set(ref position, value); } }
        public string Text { get { return text; } set { Set(ref text, value); } }
    }

    public class AGaugeRange : AGaugeItem
    {
        private float startValue, endValue;
        private int innerRadius = 70, outerRadius = 80;

        public float StartValue { get { return startValue; } set { Set(ref startValue, value); } }
        public float EndValue { get { return endValue; } set { Set(ref endValue, value); } }
        public int InnerRadius { get { return innerRadius; } set { Set(ref innerRadius, value); } }
        public int OuterRadius { get { return outerRadius; } set { Set(ref outerRadius, value); } }
        public bool InRange { get; set; }
    }
}
